/*
 * Runs the settings dialog. It shows the SDK DLL's version, exports the printer system log to a
 * zip, and produces a status-sheet PDF. The status sheet is built in two steps: the button asks
 * for a path, sets Processing and starts a status-sheet maintenance. The SDK's
 * maintenance-completed event, subscribed in the constructor, then unmarshals the result, fills
 * placeholders in an embedded HTML template, renders it to PDF and writes it to SaveFile.Path.
 * SaveFile and Processing are shared between these steps. Processing blocks a second request and
 * the closing of the window, and closing unsubscribes the handler.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;

namespace Maintenance3
{
	/// <summary>
	/// SettingDlg.xaml の相互作用ロジック
	/// </summary>
	public partial class SettingDlg : Window, INotifyPropertyChanged
	{
		public MainWindowViewModel Model
		{
			get { return App.Current.Model; }
		}
		/// <summary>
		/// First throws when the main window's selection is empty; the constructor uses
		/// FirstOrDefault for CurrentPrinter instead.
		/// </summary>
		public Clipper Printer
		{
			get { return Model.SelectedPrinter.First(); }
		}

		private bool processing = false;
		public bool Processing
		{
			get { return processing; }
			// Setting the same value raises no event. A real change raises PropertyChanged named
			// "Processing" so bindings in the window update.
			set
			{
				if(value.Equals(processing)) return;
				processing = value;
				NotifyPropertyChanged();
			}
		}

		public Clipper CurrentPrinter { get; set; }
		/// <summary>
		/// There is one instance per dialog. Both buttons overwrite its Date and Path, and the
		/// completion handler reads them later, so it always uses the most recent selection.
		/// </summary>
		public SaveFileInfo SaveFile { get; private set; } = new SaveFileInfo();
		private string ProductName
		{
			get
			{
				return App.Current.AsmProduct;
			}
		}

		private Object lockObject = new Object();

		public SettingDlg()
		{
			InitializeComponent();
			// The SDK receiver is a singleton, so it holds a reference to this dialog until
			// Window_Closing removes the handler. The handler may be raised for any maintenance,
			// which is why it filters the events it gets.
			PSMSDK.PSMSDKWrapper.SLDSeries.PSMEventReceiver.Instance.OnMaintenanceCompleted += MaintenanceCompletedHandler;

			// The version shown is that of the SDK DLL next to the running assembly, not of this
			// application. If that file is absent, txtAppVer keeps the text set in the markup.
			var strLocation = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			strLocation = System.IO.Path.Combine(strLocation, "MIVOLIX_PSM_SDK.dll");
			if(System.IO.File.Exists(strLocation)) {
				var fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(strLocation);
				this.txtAppVer.Text = "Ver." + fvi.ProductVersion;
			}

			// The combo box starts on the printer selected in the main window.
			this.CurrentPrinter = Model.SelectedPrinter.FirstOrDefault();
			// The window itself is the binding source, so markup bindings to Processing and
			// CurrentPrinter resolve against these properties.
			this.DataContext = this;
		}

		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void BtnSaveLog_Click(object sender, RoutedEventArgs e)
		{
			SaveFile.Date = DateTime.Now;
			// The "yyyyMMdd_HHmm" pattern gives eight date digits, an underscore and four time
			// digits, so the suggested name changes once a minute.
			var fileName = ProductName + "_" + SaveFile.Date.ToString("yyyyMMdd_HHmm") + ".zip";
			var selectFolder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			var selected = App.Current.SelectSaveFile(
					Properties.Resources.Str_Msg_PrinterReady, //InfoMessage
					selectFolder, // InitialDirectory
					Properties.Resources.Str_Com_ZipFilter, // Filter
					fileName // FileName
					);
			// A cancelled dialog returns null or empty and stops here, before SaveFile.Path is
			// touched.
			if(String.IsNullOrEmpty(selected)) return;
			SaveFile.Path = selected;

			// err is captured by the delegate, so the check below sees the value the delegate
			// stored, or NO_ERROR if it never ran.
			var err = PSMSDK.PSMSDKWrapper.Define.PSMERROR.PSMERROR_NO_ERROR;
			new ProgressDlg(
				Properties.Resources.Str_Msg_DoExec, //infoMessage
				delegate
				{
					err =
						PSMSDK.PSMSDKWrapper.SLDSeries.PSMSDKController.Instance.GetSystemLog(SaveFile.Path);
					return err;
				},
				false,
				CALLBACK_TYPE.NONE)
				{ Owner = this }.ShowDialog();
			if(err != PSMSDK.PSMSDKWrapper.Define.PSMERROR.PSMERROR_NO_ERROR) {
				// Existing print jobs get their own message; every other SDK error shares the
				// generic process-error message.
				if(err == PSMSDK.PSMSDKWrapper.Define.PSMERROR.PSMERROR_EXIST_JOBS) {
					MessageBox.Show(Properties.Resources.Str_Msg_ErrorPrintMgr, App.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
				} else {
					MessageBox.Show(Properties.Resources.Str_Msg_ErrorProcess, App.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
		}

		#region GetStatusSheet
		/// <summary>
		/// Asks for the PDF's path and starts the status sheet on the printer chosen in the combo
		/// box. The PDF is written when the printer reports the sheet done
		/// (MaintenanceCompletedHandler).
		/// </summary>
		private void BtnGetStatusSheet_Click(object sender, RoutedEventArgs e)
		{
			// This ignores the click when no printer is chosen or a sheet is still pending, so
			// only one request is ever outstanding.
			if(CurrentPrinter == null || Processing) return;
			SaveFile.Date = DateTime.Now;
			var fileName = ProductName + "_" + SaveFile.Date.ToString("yyyyMMdd_HHmm") + ".pdf";
			var selected = App.Current.SelectSaveFile(
					Properties.Resources.Str_Msg_PrinterReady,
					Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
					Properties.Resources.Str_Com_PdfFilter,
					fileName
					);
			if(String.IsNullOrEmpty(selected)) return;
			SaveFile.Path = selected;

			// The flag is raised before the call so the completion handler can clear it. If the
			// start fails, it is cleared below so the dialog can close or retry.
			Processing = true;
			var err = PSMSDK.PSMSDKWrapper.SLDSeries.PSMSDKController.Instance.MaintenancePrinter<object>(
				CurrentPrinter.Handle, PSMSDK.PSMSDKWrapper.Define.PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_STATUSSHEET);
			if(err != PSMSDK.PSMSDKWrapper.Define.PSMERROR.PSMERROR_NO_ERROR) {
				Processing = false;
				MessageBox.Show(Properties.Resources.Str_Msg_ErrorProcess, App.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void MaintenanceCompletedHandler(PSMSDK.PSMSDKWrapper.Define.PSM_MAINTENANCECOMPLETEINFO inNotifyInfo)
		{
			// Events for printers the model does not know and for other maintenance types leave
			// Processing untouched. Only status-sheet completions end the pending state, whatever
			// the result.
			if(Model.GetPrinterObj(inNotifyInfo.PrinterHandle) == null) return;
			if(inNotifyInfo.MaintenanceID != PSMSDK.PSMSDKWrapper.Define.PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_STATUSSHEET) return;
			Processing = false;

			if(inNotifyInfo.Result == PSMSDK.PSMSDKWrapper.Define.PSM_COMPLETION.PSM_COMPLETION_OK) {
				// Return points to unmanaged memory laid out as the status-sheet struct.
				// PtrToStructure copies it into a managed value before it is used.
				var pStatusSheetRet =
					(PSMSDK.PSMSDKWrapper.Define.PSM_MAINTENANCE_RETURN_STATUSSHEET)Marshal.PtrToStructure(
																inNotifyInfo.Return,
																typeof(PSMSDK.PSMSDKWrapper.Define.PSM_MAINTENANCE_RETURN_STATUSSHEET));
				// This is the manifest resource name of the embedded template, which must match
				// the project's default namespace and folder.
				var res = "Maintenance3.Resources.StatusSheet.htm";
				if(!CreateStatusSheet(inNotifyInfo.PrinterHandle, res, pStatusSheetRet)) {
					MessageBox.Show(Properties.Resources.Str_Msg_ErrorWrite, App.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
				}
			} else {
				MessageBox.Show(Properties.Resources.Str_Msg_ErrorWrite, App.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}
		private bool CreateStatusSheet(IntPtr handle, String templateResourceName,PSMSDK.PSMSDKWrapper.Define.PSM_MAINTENANCE_RETURN_STATUSSHEET pInfo)
		{
			String htmlContent;
			// A null stream means the resource name does not match; the method then reports a
			// write error and returns false without producing a file.
			using(var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(templateResourceName))
			{
				if(stream == null) {
					MessageBox.Show(Properties.Resources.Str_Msg_ErrorWrite, App.AppTitle, MessageBoxButton.OK, MessageBoxImage.Error);
					return false;
				}
				using(StreamReader reader = new StreamReader(stream)) {
					htmlContent = reader.ReadToEnd();
				}
			}

			// The timestamp filled in is SaveFile.Date, taken when the button was clicked, not
			// when the printer finished.
			ReplaceHtml(handle, ref htmlContent, pInfo, SaveFile.Date);

			//PdfSharp/HtmlRenderer での変換処理
			var config = new TheArtOfDev.HtmlRenderer.PdfSharp.PdfGenerateConfig() {
				MarginTop = 20,
				MarginBottom = 40,
				MarginLeft = 20,
				MarginRight= 20,
				PageSize = PdfSharp.PageSize.A4
			};

			// The generated document is disposed after saving, whether or not the save succeeds.
			using(PdfSharp.Pdf.PdfDocument pdf = TheArtOfDev.HtmlRenderer.PdfSharp.PdfGenerator.GeneratePdf(htmlContent, config)) {
				PdfSharp.Pdf.Security.PdfSecuritySettings security = pdf.SecuritySettings;
				security.OwnerPassword = "<OWNER_PASSWORD>"; // User Password 使わないので、owner password にのみ設定
				// With only an owner password set, the file opens without a prompt. These flags
				// still limit viewers to low-quality printing and deny editing, copying, form
				// filling and annotations.
				security.PermitAnnotations = false;
				security.PermitAssembleDocument = false;
				security.PermitExtractContent = false;
				security.PermitFormsFill = false;
				security.PermitFullQualityPrint = false;
				security.PermitModifyDocument = false;
				security.PermitPrint = true;

				try {
					// Any existing file at the path is deleted first. An IOException from the
					// delete or the save returns false so the caller shows the write error;
					// exceptions of other types are not caught here.
					if(System.IO.File.Exists(SaveFile.Path)) {
						System.IO.File.Delete(SaveFile.Path);
					}
					pdf.Save(SaveFile.Path);
				} catch(IOException) {
					//ファイルへの書き込みに失敗
					return false;
				}
			}
			return true;
		}
		private void ReplaceHtml(IntPtr handle, ref String htmlContent, PSMSDK.PSMSDKWrapper.Define.PSM_MAINTENANCE_RETURN_STATUSSHEET pInfo,DateTime date)
		{
			// If the printer is no longer in the model, every placeholder is left in the template
			// as it is.
			var printer = Model.GetPrinterObj(handle);
			if(printer == null) return;


			// 現在日時
			htmlContent = htmlContent.Replace("{%NOW%}", date.ToString("g"));

			//ハードウェア情報
			htmlContent = htmlContent.Replace("{%stHardWareInfo.szDeviceID%}", pInfo.stHardWareInfo.szDeviceID);
			htmlContent = htmlContent.Replace("{%stHardWareInfo.szSerial%}", pInfo.stHardWareInfo.szSerial);
			htmlContent = htmlContent.Replace("{%stHardWareInfo.szInitialFillDate%}", getDateString(pInfo.stHardWareInfo.stInitialFillDate, true));
			htmlContent = htmlContent.Replace("{%stHardWareInfo.szIPAddress%}", pInfo.stHardWareInfo.szIPAddress);
			htmlContent = htmlContent.Replace("{%stHardWareInfo.szSubnetMask%}", pInfo.stHardWareInfo.szSubnetMask);
			htmlContent = htmlContent.Replace("{%stHardWareInfo.szGateWayAddress%}", pInfo.stHardWareInfo.szGateWayAddress);

			//バージョン情報
			htmlContent = htmlContent.Replace("{%stVersionInfo.szMainFW%}", pInfo.stVersionInfo.szMainFW);

			//プリンタ情報
			if(!String.IsNullOrEmpty(pInfo.stPrinterSettings.szMediaTypeRoll)) {
				htmlContent = htmlContent.Replace("{%stPrinterSettings.szMediaTypeRoll%}", pInfo.stPrinterSettings.szMediaTypeRoll);
			} else {
				htmlContent = htmlContent.Replace("{%stPrinterSettings.szMediaTypeRoll%}", "---");
			}
			htmlContent = htmlContent.Replace("{%stPrinterSettings.bRemainSetting%}", convertBool2OnOff(pInfo.stPrinterSettings.bRemainSetting));
			// If the printer has any ASF paper source, the markers are removed and the ASF rows
			// show. Otherwise they become "<!--" and "-->", which turns the whole section into an
			// HTML comment.
			if(printer.Papers.Count(x => (x.SourceType == PSMSDK.PSMSDKWrapper.Define.PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ASF))> 0) {
				if(!String.IsNullOrEmpty(pInfo.stPrinterSettings.szMediaTypeASF)) {
					htmlContent = htmlContent.Replace("{%stPrinterSettings.szMediaTypeASF%}", pInfo.stPrinterSettings.szMediaTypeASF);
				} else {
					htmlContent = htmlContent.Replace("{%stPrinterSettings.szMediaTypeASF%}", "---");
				}
				htmlContent = htmlContent.Replace("{%noASFstart%}", "");
				htmlContent = htmlContent.Replace("{%noASFend%}", "");
			} else {
				htmlContent = htmlContent.Replace("{%noASFstart%}", "<!--");
				htmlContent = htmlContent.Replace("{%noASFend%}", "-->");
			}

			//エラー
			htmlContent = htmlContent.Replace("{%stErrorNotify.bPaperSizeErr%}", convertBool2OnOff(pInfo.stErrorNotify.bPaperSizeErr));
			htmlContent = htmlContent.Replace("{%stErrorNotify.bPaperTypeErr%}", convertBool2OnOff(pInfo.stErrorNotify.bPaperTypeErr));

			//印刷数情報
			htmlContent = htmlContent.Replace("{%stTotalPrintsInfo.unRollPrints%}", pInfo.stTotalPrintsInfo.unRollPrints.ToString());
			htmlContent = htmlContent.Replace("{%stTotalPrintsInfo.unPrints46%}", pInfo.stTotalPrintsInfo.unPrints46.ToString());
			htmlContent = htmlContent.Replace("{%stTotalPrintsInfo.unPrints%}", pInfo.stTotalPrintsInfo.unPrints.ToString());
			htmlContent = htmlContent.Replace("{%stTotalPrintsInfo.unHeadShots%}", pInfo.stTotalPrintsInfo.unHeadShots.ToString());
			htmlContent = htmlContent.Replace("{%stTotalPrintsInfo.unBorderlessPrints%}", pInfo.stTotalPrintsInfo.unBorderlessPrints.ToString());
			htmlContent = htmlContent.Replace("{%stTotalPrintsInfo.unCuts%}", pInfo.stTotalPrintsInfo.unCuts.ToString());
			htmlContent = htmlContent.Replace("{%stTotalPrintsInfo.unAdfPrints%}", pInfo.stTotalPrintsInfo.unAdfPrints.ToString());

			//インクのリモート情報
			var inkOrders = new string[] {"Black","Cyan","Magenta","Yellow","LightCyan","LightMagenta" };
			for(var i=0;i< pInfo.stCSICInfo.Length; i++) {
				var name = pInfo.stCSICInfo[i].szInkName;
				var id = "";
				if(i < inkOrders.Length) {
					id = "stCSICInfo_" + inkOrders[i];
				}
				htmlContent = htmlContent.Replace("{%" + id + ".nInkKind%}", name);
				// Only genuine cartridges get the brand text; spurious and any other type both
				// show "???".
				if(pInfo.stCSICInfo[i].eCSICType == PSMSDK.PSMSDKWrapper.Define.PSM_CSIC_TYPE.PSM_CSIC_GENUINE)
				{
					htmlContent = htmlContent.Replace("{%" + id + ".szTCode%}", "MIVOLIX ");
				}else if(pInfo.stCSICInfo[i].eCSICType == PSMSDK.PSMSDKWrapper.Define.PSM_CSIC_TYPE.PSM_CSIC_SPURIOUS){
					htmlContent = htmlContent.Replace("{%" + id + ".szTCode%}", "???");
				} else {
					htmlContent = htmlContent.Replace("{%" + id + ".szTCode%}", "???");
				}
				htmlContent = htmlContent.Replace("{%" + id + ".nRemain%}", "["+ getRemainBar(pInfo.stCSICInfo[i],printer) + "]");
				htmlContent = htmlContent.Replace("{%" + id + ".nBeginDate%}", getDateString(pInfo.stCSICInfo[i].stBeginDate));
			}

			//メンテナンスボックス
			htmlContent = htmlContent.Replace("{%stMaintenanceBox.nRemain%}", "[" + getRemainBar(pInfo.stMaintenanceBox, printer) + "]");
			htmlContent = htmlContent.Replace("{%stMaintenanceBox.nBeginDate%}", getDateString(pInfo.stMaintenanceBox.stBeginDate));

			htmlContent = htmlContent.Replace("{%stASFRollerinfo.unType%}", pInfo.stASFRollerinfo.unType.ToString());
			htmlContent = htmlContent.Replace("{%stASFRollerinfo.nRemain%}", pInfo.stASFRollerinfo.nRemain.ToString());
			htmlContent = htmlContent.Replace("{%stASFRollerinfo.nBeginDate%}", getDateString(pInfo.stASFRollerinfo.stBeginDate));

			//エラー履歴
			var tmpCommonLogLine = @"<tr><td></td><td>{%ErrorNo%}</td><td>{%ErrorCode%}</td><td>{%ErrorDate%}</td></tr>";
			var errorHtml = "";
			var errorNo = 1;
			// Entries are listed in reverse array order and numbered from 1. Entries with an empty
			// code are skipped without using up a number, so the numbers stay consecutive.
			foreach(var info in pInfo.stErrHistory.Reverse()) {
				if(String.IsNullOrEmpty(info.szErrorCode)) continue;
				errorHtml += tmpCommonLogLine
					.Replace("{%ErrorNo%}", errorNo.ToString())
					.Replace("{%ErrorCode%}", info.szErrorCode.ToString())
					.Replace("{%ErrorDate%}", getDateString(info.stDate, true))
					;
				errorNo++;
			}
			//致命的なエラー履歴
			var fatalerrorHtml = "";
			// Numbering restarts at 1 for the fatal table.
			errorNo = 1;
			foreach(var info in pInfo.stFatalErrHistory.Reverse()) {
				if(String.IsNullOrEmpty(info.szErrorCode)) continue;
				fatalerrorHtml += tmpCommonLogLine
					.Replace("{%ErrorNo%}", errorNo.ToString())
					.Replace("{%ErrorCode%}", info.szErrorCode.ToString())
					.Replace("{%ErrorDate%}", getDateString(info.stDate, true))
					;
				errorNo++;
			}
			htmlContent = htmlContent.Replace("{%pInfo.stErrHistory%}", errorHtml);
			htmlContent = htmlContent.Replace("{%pInfo.stFErrHistory%}", fatalerrorHtml);
		}

		/// <summary>
		/// The bar has 11 characters. The printer's per-colour setting, picked by ink name, decides
		/// how it is filled, and names not listed fall to InkMTST. Step 1 gives one star, step 2
		/// gives none, and anything else gives nRemain/10+1 stars. For example, nRemain 45 gives 5
		/// stars, "*****______", and nRemain 100 gives eleven.
		/// </summary>
		private String getRemainBar(PSMSDK.PSMSDKWrapper.Define.PSM_INFO_CSIC inkInfo, Clipper printer = null)
		{
			if(printer == null) return "";
			var n = 0;
			var step = 0;
			switch(inkInfo.szInkName)
			{
				case "Black":
					step = printer.InkBKST;
					break;
				case "Cyan":
					step = printer.InkCST;
					break;
				case "Magenta":
					step = printer.InkMST;
					break;
				case "Yellow":
					step = printer.InkYST;
					break;
				case "Light Cyan":
				case "Sky Blue":
					step = printer.InkLCST;
					break;
				case "Light Magenta":
				case "Pink":
					step = printer.InkLMST;
					break;
				default:
					step = printer.InkMTST;
					break;
			}
			switch(step)
			{
				case 1:
					n = 1;
					break;
				case 2:
					n = 0;
					break;
				default:
					// The bar stays within 0 to 11 characters only for nRemain from -19 to 109.
					// Outside that range a negative count makes the String constructor throw.
					n = inkInfo.nRemain / 10 + 1;
					break;
			}
			return (new String('*',n) + new String('_',11 - n));
		}
		private string getDateString(uint year, uint month, uint day)
		{
			// The year must be after 2000 and month and day non-zero, or "---" is returned. A day
			// the month does not have, such as 31 in month 2, still throws from the DateTime
			// constructor.
			if(year > 2000 && month > 0 && day > 0) {
				var date = new DateTime((int)year, (int)month, (int)day);
				return date.ToString();
			} else {
				return "---";
			}
		}
		private string getDateString(PSMSDK.PSMSDKWrapper.Define.PSM_INFO_DATE srcDate, bool bTime = false)
		{
			// Years before 1900 are treated as unset and print as "--/--/--". Other values must
			// form a valid date and time or the constructor throws. bTime chooses between short
			// date with time ("g") and date only ("d").
			if(srcDate.nYear < 1900) return "--/--/--";
			var ret = new DateTime(srcDate.nYear,
							   srcDate.byMonth,
							   srcDate.byDay,
							   srcDate.byHour,
							   srcDate.byMinutes,
							   srcDate.bySeconds);
			if(bTime) {
				return ret.ToString("g");
			} else {
				return ret.ToString("d");
			}
		}
		private string convertBool2OnOff(bool bflag)
		{
			if(!bflag) return "OFF";
			return "ON";
		}
		#endregion

		#region INotifyPropertyChangedMember
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// CallerMemberName fills in the calling property's name, so the Processing setter raises
		/// "Processing" without passing a string.
		/// </summary>
		private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
		{
			if(PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		/// <summary>
		/// Closing is cancelled while a status sheet is pending, so the completion handler still
		/// has a live window and SaveFile. Otherwise the SDK handler is removed before the window
		/// goes away.
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(Processing) {
				e.Cancel = true;
				return;
			}
			PSMSDK.PSMSDKWrapper.SLDSeries.PSMEventReceiver.Instance.OnMaintenanceCompleted -= MaintenanceCompletedHandler;
		}

		/// <summary>
		/// Holds the timestamp and destination chosen for the current export. The status-sheet
		/// handler needs both after the click handler has returned.
		/// </summary>
		public class SaveFileInfo
		{
			public DateTime Date { get; set; }
			public string Path { get; set; }
		}
	}
}
