namespace CustomMediaTool3.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CustomMediaTool3.Properties.Resources", typeof(Resources).Assembly);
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
        ///   閉じる に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Common_Close {
            get {
                return ResourceManager.GetString("Common_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   新規 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Common_New {
            get {
                return ResourceManager.GetString("Common_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開く に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Common_Open {
            get {
                return ResourceManager.GetString("Common_Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Common_Save {
            get {
                return ResourceManager.GetString("Common_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Common_Set {
            get {
                return ResourceManager.GetString("Common_Set", resourceCulture);
            }
        }
        
        /// <summary>
        ///   用紙登録 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_AddMedia {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_AddMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   基準用紙ID に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_BasePaper {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_BasePaper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   色調パラメータ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_ColorParameters {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_ColorParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル情報 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_FileParameter {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_FileParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルバージョン に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_FileVersion {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_FileVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カラープロファイル に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_ICCProfile {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_ICCProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インク乗り デフォルト・下 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_InkDutyDraft {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_InkDutyDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インク乗り デフォルト・標準 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_InkDutyNormal {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_InkDutyNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インク乗り デフォルト・上 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_InkDutyQuality {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_InkDutyQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最長保証 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_MaxLength {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_MaxLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   用紙定義ファイル名 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_PaperDefFileName {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_PaperDefFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   用紙ID (メディア種別ID-メーカーID-用紙種別ID) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_PaperID {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_PaperID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   用紙名 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_PaperName {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_PaperName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   用紙の設定 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_PaperParameters {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_PaperParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   用紙削除 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_RemoveMedia {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_RemoveMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   変更 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string MediaDefMngWnd_Select {
            get {
                return ResourceManager.GetString("MediaDefMngWnd_Select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CustomMediaTool に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_AppTitle {
            get {
                return ResourceManager.GetString("Str_AppTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   追加 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Add {
            get {
                return ResourceManager.GetString("Str_Com_Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   他言語に整列 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_AlignEn {
            get {
                return ResourceManager.GetString("Str_Com_AlignEn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   全クリア に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_AllClear {
            get {
                return ResourceManager.GetString("Str_Com_AllClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   適用 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Apply {
            get {
                return ResourceManager.GetString("Str_Com_Apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   閉じる に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Close {
            get {
                return ResourceManager.GetString("Str_Com_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カスタムメディアプリセットファイル (*.cmf)|*.cmf|All Files (*.*)|*.* に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_CMFileFilter {
            get {
                return ResourceManager.GetString("Str_Com_CMFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   複製 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Copy {
            get {
                return ResourceManager.GetString("Str_Com_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   新規作成 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Create {
            get {
                return ResourceManager.GetString("Str_Com_Create", resourceCulture);
            }
        }
        
        /// <summary>
        ///   下 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Down {
            get {
                return ResourceManager.GetString("Str_Com_Down", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ICC profiles (*.icc)|*.icc;*.icm|All Files (*.*)|*.* に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_IccFileFilter {
            get {
                return ResourceManager.GetString("Str_Com_IccFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ID に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_ID {
            get {
                return ResourceManager.GetString("Str_Com_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   言語 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Language {
            get {
                return ResourceManager.GetString("Str_Com_Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名称 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Name {
            get {
                return ResourceManager.GetString("Str_Com_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カラープロファイル に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Profile {
            get {
                return ResourceManager.GetString("Str_Com_Profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   上 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Up {
            get {
                return ResourceManager.GetString("Str_Com_Up", resourceCulture);
            }
        }
        
        /// <summary>
        ///   適用 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Com_Use {
            get {
                return ResourceManager.GetString("Str_Com_Use", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メディア追加  に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Media_AddMedia {
            get {
                return ResourceManager.GetString("Str_Media_AddMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   基準用紙 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Media_BaseMedia {
            get {
                return ResourceManager.GetString("Str_Media_BaseMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出力 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Media_Export {
            get {
                return ResourceManager.GetString("Str_Media_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Media_File {
            get {
                return ResourceManager.GetString("Str_Media_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   完了 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_Done {
            get {
                return ResourceManager.GetString("Str_Msg_Done", resourceCulture);
            }
        }
        
        /// <summary>
        ///   登録に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorAddMedia {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorAddMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   この用紙は削除できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorCannotDelete {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorCannotDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルの読み込みに失敗しました。最初に保存をしてください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorCustomMedia {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorCustomMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [ID]と[用紙名]に重複しているものがあります。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorDuplicate {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorDuplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   [用紙ID]と[用紙名]は必須項目です。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorEmpty {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   入力エラー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorInput {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カスタムメディアプリセットファイルの読み込みに失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorLoadCustomMedia {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorLoadCustomMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   内部でエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorMainte {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorMainte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   用紙IDが登録されていません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorNoPaperID {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorNoPaperID", resourceCulture);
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
        ///   カスタムメディアプリセットファイルの保存に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorSave {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   更新に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ErrorUpdate {
            get {
                return ResourceManager.GetString("Str_Msg_ErrorUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   用紙の出力先を選択してください に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_Export {
            get {
                return ResourceManager.GetString("Str_Msg_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   以前のファイルは必ず上書きされます。ファイルを作成しますか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_QCustomMedia2 {
            get {
                return ResourceManager.GetString("Str_Msg_QCustomMedia2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択されてた用紙を削除しますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_QDelete {
            get {
                return ResourceManager.GetString("Str_Msg_QDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   上書きしますか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_QOverWrite {
            get {
                return ResourceManager.GetString("Str_Msg_QOverWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルの読み込みが完了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_ResultLoadCustomMedia {
            get {
                return ResourceManager.GetString("Str_Msg_ResultLoadCustomMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   登録 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_Save {
            get {
                return ResourceManager.GetString("Str_Msg_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   更新 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_Update {
            get {
                return ResourceManager.GetString("Str_Msg_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理が終わるまでしばらくお待ちください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Msg_Wait {
            get {
                return ResourceManager.GetString("Str_Msg_Wait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Duty値整列 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Paper_AlignDuty {
            get {
                return ResourceManager.GetString("Str_Paper_AlignDuty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   基準ID に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Paper_BaseIDShort {
            get {
                return ResourceManager.GetString("Str_Paper_BaseIDShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   基準用紙ID に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Paper_BaseMedia {
            get {
                return ResourceManager.GetString("Str_Paper_BaseMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示項目 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Paper_DisplayTerm {
            get {
                return ResourceManager.GetString("Str_Paper_DisplayTerm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル定義バージョン に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Paper_FileDefVersion {
            get {
                return ResourceManager.GetString("Str_Paper_FileDefVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   用紙設定 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Paper_PaperSetting {
            get {
                return ResourceManager.GetString("Str_Paper_PaperSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   用紙種別ID に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Paper_UINumberShort {
            get {
                return ResourceManager.GetString("Str_Paper_UINumberShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   配置パターン１ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Print_Pattern1 {
            get {
                return ResourceManager.GetString("Str_Print_Pattern1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   配置パターン２ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Print_Pattern2 {
            get {
                return ResourceManager.GetString("Str_Print_Pattern2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   配置パターン３ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Print_TestPrint {
            get {
                return ResourceManager.GetString("Str_Print_TestPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カスタムメディアツール に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_CMFTitle {
            get {
                return ResourceManager.GetString("Str_Printer_CMFTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   インク乗り に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_InkDuty {
            get {
                return ResourceManager.GetString("Str_Printer_InkDuty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読み込み に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_LoadMedia {
            get {
                return ResourceManager.GetString("Str_Printer_LoadMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名称 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_MediaName {
            get {
                return ResourceManager.GetString("Str_Printer_MediaName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   新しい名称 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_NewName {
            get {
                return ResourceManager.GetString("Str_Printer_NewName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   印刷 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string Str_Printer_Print {
            get {
                return ResourceManager.GetString("Str_Printer_Print", resourceCulture);
            }
        }
    }
}
