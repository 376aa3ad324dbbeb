/*
 * Single shared receiver that turns SDK notifications into typed events. Each Notify* method takes
 * an info struct by ref. Initialize, event, print, print-ex and maintenance notices go through
 * Notify<T>. That method picks the event by T and posts it to the application dispatcher without
 * waiting. PrintDraw, PrinterChange and StateChange call their handlers directly on the calling
 * thread.
 */
using System;
using System.Windows;
using System.Windows.Threading;

using PSMSDK.PSMSDKWrapper.Define;

namespace PSMSDK.PSMSDKWrapper.SLDSeries
{
    /// <summary>
    /// PSMSDKメインAPIでやり取りするデータを、アプリケーションに通知する為の仕組み。
    /// </summary>
    /// <remarks>
    /// DLRのNotifyシステムをサゲ、直接SDKから通知する。
    /// Notify処理を処理を共通化する為に、各タイプごとに記入するのは変数定義と受信処理と
    /// Windowsメッセージとの対応と、デリゲートの実行だけ。
    /// </remarks>
    public class PSMEventReceiver
    {
        #region 定義
        /// <summary>
        /// Handlers receive the info struct by value, so changes they make never reach the SDK's
        /// copy.
        /// </summary>
        public delegate void EventHandler<T>(T inNotifyInfo);
        #endregion

        #region 実装
      
        /// <summary>
        /// Created on first access to Instance and kept for the rest of the process.
        /// </summary>
        static PSMEventReceiver _Instance = null;
        public static PSMEventReceiver Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new PSMEventReceiver();
                }

                return _Instance;
            }
        }

        private void Notify<T>(T inNotifyInfo)
        {
            // With no WPF Application running, Notify drops the notice without raising anything.
            Application app = Application.Current;
            if (app == null)
            {
                return;
            }

            // The event is chosen by comparing T against each known info type. A T not listed
            // falls through with no event raised.
            if (typeof(T) == typeof(PSM_INITIALIZECOMPLETEINFO))
            {
                if (OnInitCompleted != null)
                {
                    // BeginInvoke queues the handler on the UI thread at Normal priority and
                    // returns at once. The struct is boxed here, so the handler sees its value as
                    // of this call.
                    app.Dispatcher.BeginInvoke(DispatcherPriority.Normal, OnInitCompleted, inNotifyInfo);
                }
            }
            else if (typeof(T) == typeof(PSM_EVENTINFO))
            {
                if (OnErrOccurred != null)
                {
                    app.Dispatcher.BeginInvoke(DispatcherPriority.Normal, OnErrOccurred, inNotifyInfo);
                }
            }
            else if (typeof(T) == typeof(PSM_PRINTCOMPLETIONINFO))
            {
                if (OnPrintCompleted != null)
                {
                    app.Dispatcher.BeginInvoke(DispatcherPriority.Normal, OnPrintCompleted, inNotifyInfo);
                }
            }
            else if (typeof(T) == typeof(PSM_PRINTCOMPLETIONINFO_EX))
            {
                if (OnPrintExCompleted != null)
                {
                    app.Dispatcher.BeginInvoke(DispatcherPriority.Normal, OnPrintExCompleted, inNotifyInfo);
                }
            }
            else if (typeof(T) == typeof(PSM_MAINTENANCECOMPLETEINFO))
            {
                if (OnMaintenanceCompleted != null)
                {
                    app.Dispatcher.BeginInvoke(DispatcherPriority.Normal, OnMaintenanceCompleted, inNotifyInfo);
                }
            }
            else if (typeof(T) == typeof(PSM_PRINTERCHANGEDINFO))
            {
                if (OnPrinterChanged != null)
                {
                    app.Dispatcher.BeginInvoke(DispatcherPriority.Normal, OnPrinterChanged, inNotifyInfo);
                }
            }
            else if(typeof(T) == typeof(PSM_PRINTER_STATE_CHANGE_INFO))
            {
                if(OnStateChange != null)
                {
                    app.Dispatcher.BeginInvoke(DispatcherPriority.Normal, OnStateChange, inNotifyInfo);
                }
            }
        }

        #region 各通知に対応する関数

        public void NotifyInitializeComplete(ref PSM_INITIALIZECOMPLETEINFO inNotifyInfo)
        {
            // The ref argument is copied into Notify, so the SDK's struct is only read.
            Notify(inNotifyInfo);
        }

        #endregion

        #endregion


        #region Notify

        public event EventHandler<PSM_INITIALIZECOMPLETEINFO> OnInitCompleted;
        public event EventHandler<PSM_EVENTINFO> OnErrOccurred;

        #endregion

        public void NotifyEvent(ref PSM_EVENTINFO inNotifyInfo)
        {
            // Event info is routed to OnErrOccurred on the UI thread.
            Notify<PSM_EVENTINFO>(inNotifyInfo);
        }

        public event EventHandler<PSM_PRINTCOMPLETIONINFO> OnPrintCompleted;

        public void NotifyPrintComplete(ref PSM_PRINTCOMPLETIONINFO inNotifyInfo)
        {
            Notify<PSM_PRINTCOMPLETIONINFO>(inNotifyInfo);
        }

        public event EventHandler<PSM_MAINTENANCECOMPLETEINFO> OnMaintenanceCompleted;

        public void NotifyMaintenanceComplete(ref PSM_MAINTENANCECOMPLETEINFO inNotifyInfo)
        {
            Notify<PSM_MAINTENANCECOMPLETEINFO>(inNotifyInfo);
        }

        // PrintCompleteExイベントハンドラ        
        public event EventHandler<PSM_PRINTCOMPLETIONINFO_EX> OnPrintExCompleted;

        public void NotifyPrintCompleteEx(ref PSM_PRINTCOMPLETIONINFO_EX inNotifyInfo)
        {
            Notify<PSM_PRINTCOMPLETIONINFO_EX>(inNotifyInfo);
        }

        // OnPrintDraw用のイベントハンドラ
        public event EventHandler<PSM_OPTIONAL_PRINT_DRAW_INFO> OnPrintDraw;

        // 通知関数
        public void NotifyPrintDraw(ref PSM_OPTIONAL_PRINT_DRAW_INFO inNotifyInfo)
        {
            // This event skips the dispatcher: handlers run on the caller's thread, and this call
            // returns only after they finish.
            if (OnPrintDraw != null)
            {
                OnPrintDraw(inNotifyInfo);
            }
        }

        // プリンタに接続/切離を通知するイベントハンドラ
        public event EventHandler<PSM_PRINTERCHANGEDINFO> OnPrinterChanged;

        // 通知関数
        public void NotifyPrinterChange(ref PSM_PRINTERCHANGEDINFO inNotifyInfo)
        {
            // Raised directly on the calling thread. The dispatched PSM_PRINTERCHANGEDINFO branch
            // in Notify<T> is not taken from here.
            if (OnPrinterChanged != null)
            {
                OnPrinterChanged(inNotifyInfo);
            }
        }

        public event EventHandler<PSM_PRINTER_STATE_CHANGE_INFO> OnStateChange;
        public void NotifyStateChange(PSM_STATE_CHANGE_OBJECT in_eChangeObject, ref PSM_PRINTER_STATE_CHANGE_INFO inNotifyInfo)
        {
            // Raised synchronously for every change object, bypassing the dispatched branch in
            // Notify<T>.
            if (OnStateChange != null)
            {
                OnStateChange(inNotifyInfo);
            }
        }

    } // PSMEventReceiver
} // PSMSDK.PSMSDKWrapper.SLDSeries
