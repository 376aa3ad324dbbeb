namespace Maintenance3.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスと
    // ResGen または Visual Studio のようなツールを使用して、自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を一度実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Maintenance3.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   MaintenanceTool に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_AppTitle {
            get {
                return ResourceManager.GetString("Str_AppTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コメント に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Col_Comment {
            get {
                return ResourceManager.GetString("Str_Col_Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日時 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Col_Date {
            get {
                return ResourceManager.GetString("Str_Col_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内容 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Col_Detail {
            get {
                return ResourceManager.GetString("Str_Col_Detail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最終メンテナンス に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Col_LastMainte {
            get {
                return ResourceManager.GetString("Str_Col_LastMainte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   用紙 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Col_Media {
            get {
                return ResourceManager.GetString("Str_Col_Media", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリンター に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Col_Printer {
            get {
                return ResourceManager.GetString("Str_Col_Printer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   状態 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Col_Status {
            get {
                return ResourceManager.GetString("Str_Col_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Auto {
            get {
                return ResourceManager.GetString("Str_Com_Auto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセル に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Cancel {
            get {
                return ResourceManager.GetString("Str_Com_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   継続 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Continue {
            get {
                return ResourceManager.GetString("Str_Com_Continue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カスタム に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Custom {
            get {
                return ResourceManager.GetString("Str_Com_Custom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   毎回 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Every {
            get {
                return ResourceManager.GetString("Str_Com_Every", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Exit {
            get {
                return ResourceManager.GetString("Str_Com_Exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   強力 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Force {
            get {
                return ResourceManager.GetString("Str_Com_Force", resourceCulture);
            }
        }
        
        /// <summary>
        ///   通常 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Normal {
            get {
                return ResourceManager.GetString("Str_Com_Normal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OFF に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_OFF {
            get {
                return ResourceManager.GetString("Str_Com_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OK に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_OK {
            get {
                return ResourceManager.GetString("Str_Com_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ON に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_ON {
            get {
                return ResourceManager.GetString("Str_Com_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PDFファイル (*.pdf)|*.pdf|All Files (*.*)|*.* に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_PdfFilter {
            get {
                return ResourceManager.GetString("Str_Com_PdfFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   停止 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Stop {
            get {
                return ResourceManager.GetString("Str_Com_Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zipファイル (*.zip)|*.zip|All Files (*.*)|*.* に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_ZipFilter {
            get {
                return ResourceManager.GetString("Str_Com_ZipFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   環境設定 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Main_Env {
            get {
                return ResourceManager.GetString("Str_Main_Env", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アイコン表示 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Main_IconView {
            get {
                return ResourceManager.GetString("Str_Main_IconView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   リスト表示 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Main_ListView {
            get {
                return ResourceManager.GetString("Str_Main_ListView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ログ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Main_Log {
            get {
                return ResourceManager.GetString("Str_Main_Log", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メンテナンス に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Main_Maintenance {
            get {
                return ResourceManager.GetString("Str_Main_Maintenance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリンター設定 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Main_PrinterSetting {
            get {
                return ResourceManager.GetString("Str_Main_PrinterSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テスト印刷 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Main_TestPrint {
            get {
                return ResourceManager.GetString("Str_Main_TestPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行中です。しばらくお待ちください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_DoExec {
            get {
                return ResourceManager.GetString("Str_Msg_DoExec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}: {1}を実行しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_DoMainte {
            get {
                return ResourceManager.GetString("Str_Msg_DoMainte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}: {1}の実行に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorMainte {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorMainte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   印刷中のジョブがあるため実行できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorPrintMgr {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorPrintMgr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理に失敗しました。しばらく待ってからもう一度やり直してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorProcess {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}の値が正しくありません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorValue {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルの書き込みに失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorWrite {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリンターの準備ができていることを確認して、保存先を選択してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_PrinterReady {
            get {
                return ResourceManager.GetString("Str_Msg_PrinterReady", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}を実行しますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_QMainte {
            get {
                return ResourceManager.GetString("Str_Msg_QMainte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}({1})を実行しますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_QMainte2 {
            get {
                return ResourceManager.GetString("Str_Msg_QMainte2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最終ページの後 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_CenteringAfterLastPage {
            get {
                return ResourceManager.GetString("Str_Printer_CenteringAfterLastPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   しない に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_CenteringDoNot {
            get {
                return ResourceManager.GetString("Str_Printer_CenteringDoNot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   毎ページ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_CenteringEveryPage {
            get {
                return ResourceManager.GetString("Str_Printer_CenteringEveryPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   診断クリーニング に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_DiagnosisCleaning {
            get {
                return ResourceManager.GetString("Str_Printer_DiagnosisCleaning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   強制クリーニング に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_ForcedCleaning {
            get {
                return ResourceManager.GetString("Str_Printer_ForcedCleaning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動ノズルチェック に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_NozzleCheck {
            get {
                return ResourceManager.GetString("Str_Printer_NozzleCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エコ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_NozzleCheckEco {
            get {
                return ResourceManager.GetString("Str_Printer_NozzleCheckEco", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノズルチェックパターン印刷 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_NozzleCheckManual {
            get {
                return ResourceManager.GetString("Str_Printer_NozzleCheckManual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パターン印刷 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_NozzleCheckPrint {
            get {
                return ResourceManager.GetString("Str_Printer_NozzleCheckPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高画質 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_NozzleComplementHigh {
            get {
                return ResourceManager.GetString("Str_Printer_NozzleComplementHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   標準 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_NozzleComplementNormal {
            get {
                return ResourceManager.GetString("Str_Printer_NozzleComplementNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ASF に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_PaperSoruceASF {
            get {
                return ResourceManager.GetString("Str_Printer_PaperSoruceASF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   手差し に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_PaperSoruceManual {
            get {
                return ResourceManager.GetString("Str_Printer_PaperSoruceManual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ロール紙 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_PaperSoruceRoll {
            get {
                return ResourceManager.GetString("Str_Printer_PaperSoruceRoll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   標準 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_PresetDefault {
            get {
                return ResourceManager.GetString("Str_Printer_PresetDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出荷設定 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_PresetFactoryReset {
            get {
                return ResourceManager.GetString("Str_Printer_PresetFactoryReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高画質 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_PresetQuality {
            get {
                return ResourceManager.GetString("Str_Printer_PresetQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   高速 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_PresetSpeed {
            get {
                return ResourceManager.GetString("Str_Printer_PresetSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ビジー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_StBusy {
            get {
                return ResourceManager.GetString("Str_Printer_StBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_StError {
            get {
                return ResourceManager.GetString("Str_Printer_StError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファームウェア更新中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_StFWUpdate {
            get {
                return ResourceManager.GetString("Str_Printer_StFWUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   オフライン に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_StOffline {
            get {
                return ResourceManager.GetString("Str_Printer_StOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   操作中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_StOperating {
            get {
                return ResourceManager.GetString("Str_Printer_StOperating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   印刷中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_StPrinting {
            get {
                return ResourceManager.GetString("Str_Printer_StPrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スリープ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_StSleep {
            get {
                return ResourceManager.GetString("Str_Printer_StSleep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   待機中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_StStandby {
            get {
                return ResourceManager.GetString("Str_Printer_StStandby", resourceCulture);
            }
        }
        
        /// <summary>
        ///   未登録 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_StUnregist {
            get {
                return ResourceManager.GetString("Str_Printer_StUnregist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システムログ保存 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setting_SaveLog {
            get {
                return ResourceManager.GetString("Str_Setting_SaveLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ステータスシート保存 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setting_StatusSheet {
            get {
                return ResourceManager.GetString("Str_Setting_StatusSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不良ノズル検出時の動作 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_Action {
            get {
                return ResourceManager.GetString("Str_Setup_Action", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ブザー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_Buzzer {
            get {
                return ResourceManager.GetString("Str_Setup_Buzzer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   センタリング印刷 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_Centering {
            get {
                return ResourceManager.GetString("Str_Setup_Centering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   クリーニング回数 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_CleaningCount {
            get {
                return ResourceManager.GetString("Str_Setup_CleaningCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   補完動作 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_Complement {
            get {
                return ResourceManager.GetString("Str_Setup_Complement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   毎ページ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_EveryPage {
            get {
                return ResourceManager.GetString("Str_Setup_EveryPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最初のページ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_FirstPage {
            get {
                return ResourceManager.GetString("Str_Setup_FirstPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   はがきの向き通知 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_HagakiNotice1 {
            get {
                return ResourceManager.GetString("Str_Setup_HagakiNotice1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   はがきの種類通知 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_HagakiNotice2 {
            get {
                return ResourceManager.GetString("Str_Setup_HagakiNotice2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   チェック間隔 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_Interval {
            get {
                return ResourceManager.GetString("Str_Setup_Interval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ジョブ中のチェック に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_Job {
            get {
                return ResourceManager.GetString("Str_Setup_Job", resourceCulture);
            }
        }
        
        /// <summary>
        ///   用紙エラー通知 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_Notice {
            get {
                return ResourceManager.GetString("Str_Setup_Notice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリセット に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_Preset {
            get {
                return ResourceManager.GetString("Str_Setup_Preset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スリープ移行時間(分) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_SleepTime {
            get {
                return ResourceManager.GetString("Str_Setup_SleepTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定するプリンター に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Setup_Target {
            get {
                return ResourceManager.GetString("Str_Setup_Target", resourceCulture);
            }
        }
    }
}
