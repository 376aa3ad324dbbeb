/*
 * Shows a modal-style progress window with a message while a PSM SDK operation runs on a
 * BackgroundWorker, then closes once the outcome is known. The constructor starts the worker right
 * away. When the operation returns a result other than OK, fails or is cancelled, the window
 * closes with complete left false. When it succeeds without a callback, the window closes with
 * complete set true. When it succeeds with useCallback set, the window stays open until
 * PrinterChangedHandler receives a printer-changed event and records complete and reboot.
 * OnClosing blocks every close attempt, user or code, until close is true, and the system menu is
 * removed so the title bar offers no close box.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.ComponentModel;
using BaseLibrary;
using PSMSDK.PSMSDKWrapper.Define;
using PSMSDK.PSMSDKWrapper.SLDSeries;
using System.Runtime.InteropServices;

namespace Maintenance3
{
    /// <summary>
    /// ProgressDlg.xaml の相互作用ロジック
    /// </summary>
    public partial class ProgressDlg :Window
    {
       
        /// <summary>
        /// Runs on the worker thread. Its PSMERROR becomes the worker result that
        /// RunWorkerCompleted inspects.
        /// </summary>
        Func<PSMERROR> func;
        bool UseCallback;
        CALLBACK_TYPE CallbackType;
        public bool complete
        {
            get;
            private set;
        }
        public bool close
        {
            get;
            private set;
        }
        public bool reboot
        {
            get;
            private set;
        }
      
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        BackgroundWorker _backgroundWorker = new BackgroundWorker();
        
        private const int GWL_STYLE = -16; // ウィンドウスタイルを設定するために必要な定数
        private const int WS_SYSMENU = 0x00080000; // コントロールメニューボックスを持つウィンドウ


        public ProgressDlg(string message, Func<PSMERROR> func, bool useCallback = false, CALLBACK_TYPE callbackType = CALLBACK_TYPE.NONE)
        {
            InitializeComponent();
            this.func = func;
            this.DataContext = message;
            complete = false;
            close = false;
            reboot = false;
            UseCallback = useCallback;
            // The printer-changed handler is subscribed only when useCallback is set and the type
            // is PSM_PRINTERCHANGEDINFO. Window_Closed removes it using the same CallbackType.
            if (UseCallback)
            {
                CallbackType = callbackType;
                switch(CallbackType)
                {
                    //プリンター情報の変更通知
                    case CALLBACK_TYPE.PSM_PRINTERCHANGEDINFO:
                        PSMEventReceiver.Instance.OnPrinterChanged += this.PrinterChangedHandler;
                        break;
                }
            }
            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
            // The worker starts inside the constructor, so the operation may already be running
            // before the window is shown.
            _backgroundWorker.RunWorkerAsync();
        }
                
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
               
            // With a null func, e.Result stays null and the completion logic treats the run as a
            // success.
            if (func != null)
            {
                e.Result = func();
            }
            
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender,
                                                 RunWorkerCompletedEventArgs e)
        {
          

            // A non-OK result only allows closing and leaves complete false; the checks below
            // are skipped for it.
            if (e.Error == null && e.Result != null && (PSMERROR)e.Result != PSMERROR.PSM_OK)
            {
                //Funcの結果がNGの場合
                //ウィンドウを閉じれる状態にする
                complete = false;
                // The e.Error == null test comes first, so e.Result is only cast when the worker
                // did not throw.
                close = true;
            }
               
            
            else if (e.Cancelled == true)
            {
                //キャンセルされた場合
                //ウィンドウを閉じれる状態にする
                complete = false;
                close = true;
            }
            else if (e.Error != null)
            {
                //エラーが発生した場合
                //ウィンドウを閉じれる状態にする
                complete = false;
                close = true;
            }
            else if (UseCallback == false)
            {
                //コールバックの発生を待たない場合
                //メンテナンス作業完了状態、ウィンドウを閉じれる状態にする
                complete = true;
                // An OK result with useCallback set matches none of the branches. Then close stays
                // false, the Close below is cancelled in OnClosing, and the window waits for
                // PrinterChangedHandler.
                close = true;
            }
            //本画面を閉じる（閉じれる状態でない場合はOnClosingで取り消される）
            Close();
           
        }
       
        /// <summary>
        /// プリンター情報の変更通知のイベントハンドラーです。
        /// </summary>
        private void PrinterChangedHandler(PSM_PRINTERCHANGEDINFO in_PrinterChangedInfo)
        {
           
            // A result that matches none of the three cases leaves complete unchanged, but close
            // is still set below, so the window closes anyway.
            if (in_PrinterChangedInfo.CompleteResult == PSM_PRINTERCHANGED_RESULT.PSM_PRINTERCHANGED_COMPLETE_RESULT_FAILED)
            {
                //失敗した場合は本処理完了ではない
                complete = false;
            }
            else if (in_PrinterChangedInfo.CompleteResult == PSM_PRINTERCHANGED_RESULT.PSM_PRINTERCHANGED_COMPLETE_RESULT_SUCCESS)
            {
                //成功した場合は本処理完了
                complete = true;
            }
            else if (in_PrinterChangedInfo.CompleteResult == PSM_PRINTERCHANGED_RESULT.PSM_PRINTERCHANGED_COMPLETE_RESULT_PCREBOOT)
            {
                //成功した場合でもPC再起動を行わないといけないので
                //その情報を上位層に通知する
                reboot  = true;
                complete = true;
            }
            close = true;
            // The event may arrive on a thread other than the UI thread, so Close is queued on the
            // window's dispatcher instead of being called here.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Close();
            }));
        }

        /// <summary>
        ///  本ウィンドウを閉じる操作を行った時のイベントハンドラー
        ///  本ウィンドウのクローズ可能性（ソフトが提供する作業の完了状態）を調べて、必要に応じてクローズ命令の実施を禁止する
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            if(close == false)
            {
                // Cancelling here also blocks Alt+F4 and code calls to Close until one of the
                // completion paths sets close.
                e.Cancel = true;
            }
           
            return;
        }
        /// <summary>
        /// 本ウィンドウが閉じた後に呼び出されるイベントハンドラー
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            switch (CallbackType)
            {
                case CALLBACK_TYPE.PSM_PRINTERCHANGEDINFO:
                    PSMEventReceiver.Instance.OnPrinterChanged -= this.PrinterChangedHandler;
                    break;
                default:
                    break;
            }
            return;
        }
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // The native handle exists only from OnSourceInitialized on, so the style change
            // cannot happen in the constructor. Clearing WS_SYSMENU removes the system menu and,
            // with it, the title-bar close button.
            IntPtr windowHandle = new WindowInteropHelper(this).Handle;
    
            // ウィンドウのスタイルを取得
            int windowStyle = GetWindowLong(windowHandle, GWL_STYLE); 
            // コントロールメニューボックスを外す
            windowStyle &= ~WS_SYSMENU; 
            // ウィンドウのスタイルをセット
            SetWindowLong(windowHandle, GWL_STYLE, windowStyle);
        }
       
    }
}
