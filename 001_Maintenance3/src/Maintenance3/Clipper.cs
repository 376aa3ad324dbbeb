/*
 * Models one printer for the maintenance UI as a bindable object that extends EpPrinter with
 * status, paper sources, ink levels, device settings, error lists and a driver handle.
 * Availability flags such as IsOnline and CanSetting are computed from ST and IsRegistered on
 * every read, and the setters of those two properties raise change notifications for the computed
 * flags. Paper sources are kept in two lists: PaperFeedingDevice, with one entry per feeder type,
 * and Papers, with one entry per type that carries media, where the manual tray is left out.
 * LastMainte is backed by AppConfig, keyed by the printer's SN, so the maintenance date is kept
 * across runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;

using PSMSDK.PSMSDKWrapper.Define;
using PSMSDK.PSMSDKWrapper.SLDSeries;
using BaseLibrary;

namespace Maintenance3
{
    /// <summary>
    /// Clipperを示すクラスです。
    /// </summary>
    public class Clipper : EpPrinter
    {
        #region フィールド

        /// <summary>
        /// 給紙装置
        /// </summary>
        private ObservableCollection<MediaInfo> paperFeedingDevice;

        /// <summary>
        /// 給紙装置単位の用紙情報
        /// </summary>
        private ObservableCollection<MediaInfo> papers;

        /// <summary>
        /// ステータス。
        /// </summary>
        private PSM_STATUS st;

        /// <summary>
        /// 印刷枚数
        /// </summary>
        private uint printedNum;

        /// <summary>
        /// 現在の登録状態がTrue:登録中、False:未登録
        /// </summary>
        private bool isRegistered;

        /// <summary>
        /// 現在の選択状態がTrue:選択されている、False:選択されていない
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// インク量。
        /// </summary>
        private int inkY, inkLC, inkC, inkLM, inkBK, inkM, inkMT, inkYST, inkLCST, inkCST, inkLMST, inkBKST, inkMST, inkMTST;

        /// <summary>
        /// 最終メンテナンス時刻。
        /// </summary>
        private DateTime? lastMainte;

        /// <summary>
        /// 自動クリア設定。
        /// </summary>
        private bool? periodNC;

        /// <summary>
        /// 高速モード。
        /// </summary>
        private bool? hiSpeed;

        /// <summary>
        /// 乾燥物添加。
        /// </summary>
        private bool? dryAddition;

        /// <summary>
        /// 印刷センター。
        /// </summary>
        private PSM_CENTERING? centering;

        /// <summary>
        /// ブレーカインターロック。
        /// </summary>
        private bool? breakerInterlock;

        /// <summary>
        /// 葉書注意喚起。
        /// RFIU有りの場合の設定用
        /// </summary>
        private PSM_NOTIFY_CUSTOM_TYPE hagakiNoticeType1;

        /// <summary>
        /// 葉書注意喚起。
        /// RFIU無しの場合の設定用
        /// </summary>
        private bool? hagakiNoticeType2 = false;

        /// <summary>
        /// 用紙注意喚起。
        /// </summary>
        private PSM_NOTIFY_TYPE noticeType;

        /// <summary>
        /// 残量管理機能。
        /// </summary>
        private bool? remainMgr;

        /// <summary>
        /// CISに関わる設定情報。
        /// </summary>
        private CISSetting cisSetting = new CISSetting();
        
        /// <summary>
        /// Buzzer音量。
        /// </summary>
        private PSM_BUZZER buzzer = PSM_BUZZER.PSM_BUZZER_ON_VOL1;

        /// <summary>
        /// スリープ移行時間。
        /// </summary>
        private int sleepTime = 10;

        /// <summary>
        /// ドライバーハンドル
        /// </summary>
        private IntPtr handle = IntPtr.Zero;

        /// <summary>
        /// エラーパターン
        /// </summary>
        private ObservableCollection<Information> error1;
        /// <summary>
        /// Second error list, kept apart from Error1. Both are created and registered for
        /// cross-thread binding in the constructor.
        /// </summary>
        private ObservableCollection<Information> error2;

        /// <summary>
        /// 型番
        /// </summary>
        private string modelName;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// 本クラスの初期化を行います。
        /// </summary>
        public Clipper() : base()
        {
            // Each of the four collections is registered with WPF through
            // EnableCollectionSynchronization, each with its own lock object. This lets a bound
            // view use the collection while other threads change it. The registration covers only
            // the instances created here.
            this.Error1 = new ObservableCollection<Information>();
            BindingOperations.EnableCollectionSynchronization(this.Error1, new object());

            this.Error2 = new ObservableCollection<Information>();
            BindingOperations.EnableCollectionSynchronization(this.Error2, new object());

            // Papers gets one roll entry right away, but PaperFeedingDevice starts empty. A roll
            // feeder only appears in PaperFeedingDevice after AddPaperSource is called for the
            // roll type.
            this.Papers = new ObservableCollection<MediaInfo>();
            BindingOperations.EnableCollectionSynchronization(this.Papers, new object());

            this.PaperFeedingDevice = new ObservableCollection<MediaInfo>();
            BindingOperations.EnableCollectionSynchronization(this.PaperFeedingDevice, new object());

            //ロール紙は実装で固定
            this.Papers.Add(new MediaInfo()
            {
                SourceType = PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ROLL
            });
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 用紙情報を追加します。
        /// </summary>
        /// <param name="type">ソース種類</param>
        /// <returns>
        /// 手差しトレイの場合：null
        /// </returns>
        public MediaInfo AddPaperSource(PSM_PAPERSOURCE_TYPE type)
        {

            // Adds a feeder entry only when none of this type exists yet, so repeated calls with
            // the same type leave the list unchanged.
            if (0 == PaperFeedingDevice.Count(x => x.SourceType == type))
            {
                this.PaperFeedingDevice.Add(new MediaInfo()
                {
                    SourceType = type
                });
            }
            // The manual tray is recorded as a feeder but never gets a Papers entry. For it the
            // method returns null and Papers stays the same.
            if (type != PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_MANUAL)
            {
                if (0 == Papers.Count(x => x.SourceType == type))
                {
                    this.Papers.Add(new MediaInfo()
                    {
                        SourceType = type
                    });
                }
                // Returns the existing entry when there is one. For example, the first call with
                // the roll type on a new instance adds a roll feeder but returns the roll entry
                // that the constructor put in Papers, so no second roll entry is created.
                return Papers.FirstOrDefault(x => x.SourceType == type);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// 用紙名
        /// </summary>
        public string MediaNames
        {
            get
            {
                // Joins the media names in Papers order with "/". string.Join turns a null name
                // into an empty segment, so a new instance whose only entry is the unnamed roll
                // gives "", and names "A" then null give "A/".
                return string.Join("/", Papers.Select(x => x.Name).ToArray());
            }
        }

        #region プロパティ

        /// <summary>
        /// インク情報。派生クラスがインクの位置と名前を登録する。
        /// </summary>
        public ObservableCollection<InkInfo> InkInfos { get; } = new ObservableCollection<InkInfo>();

        /// <summary>
        /// プリセットごとの吐出チェック設定レンジ。派生クラスが登録する。
        /// </summary>
        public ObservableCollection<CISSettingRange> NozzleCheckSettingRange { get; } = new ObservableCollection<CISSettingRange>();

        /// <summary>
        /// 型番
        /// </summary>
        public string ModelName
        {
            get
            {
                return this.modelName;
            }
            set
            {
                SetProperty(ref this.modelName, value);
            }
        }

        /// <summary>
        /// 給紙装置
        /// </summary>
        public ObservableCollection<MediaInfo> PaperFeedingDevice
        {
            get
            {
                return this.paperFeedingDevice;
            }
            set
            {
                SetProperty(ref this.paperFeedingDevice, value);
            }
        }

        /// <summary>
        /// 給紙装置単位の用紙情報が格納されています。
        /// </summary>
        public ObservableCollection<MediaInfo> Papers
        {
            get
            {
                return this.papers;
            }
            set
            {
                SetProperty(ref this.papers, value);
            }
        }

        /// <summary>
        /// ステータス。
        /// </summary>
        public PSM_STATUS ST
        {
            // Any change here can flip IsOnline, IsOffline and the Can* flags, because all of them
            // are computed from ST and IsRegistered.
            get { return this.st; }
            set
            {
                // IsOnline, IsOffline and the Can* flags all depend on ST and IsRegistered, so
                // bindings are told to re-read them whenever either changes.
                SetProperty(ref this.st, value);
                OnPropertyChanged("IsOnline");
                OnPropertyChanged("IsOffline");
                OnPropertyChanged("CanMaintenance");
                OnPropertyChanged("CanDiagnosis");
                OnPropertyChanged("CanSetting");
                OnPropertyChanged("CanGrayAdjustment");
            }
        }

        /// <summary>
        /// CISに関わる設定情報。
        /// </summary>
        public CISSetting CisSetting
        {
            get
            {
                return this.cisSetting;
            }
            set
            {
                SetProperty(ref this.cisSetting, value);
            }
        }

        /// <summary>
        /// プリント枚数。
        /// </summary>
        public uint PrintedNum
        {
            get
            {
                return this.printedNum;
            }
            set
            {
                SetProperty(ref this.printedNum, value);
            }
        }

        /// <summary>
        /// 現在の登録状態を取得します。
        /// </summary>
        public bool IsRegistered
        {
            get { return this.isRegistered; }
            set
            {
                // Raises the same set of notifications as the ST setter, since registration is the
                // other input of every computed flag.
                SetProperty(ref this.isRegistered, value);
                OnPropertyChanged("IsOnline");
                OnPropertyChanged("IsOffline");
                OnPropertyChanged("CanMaintenance");
                OnPropertyChanged("CanDiagnosis");
                OnPropertyChanged("CanSetting");
                OnPropertyChanged("CanGrayAdjustment");
            }
        }

        /// <summary>
        /// プリンター情報のチェック選択状態
        /// </summary>
        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                SetProperty(ref this.isSelected, value);
            }
        }
        /// <summary>
        /// デバイスがオンライン状態
        /// </summary>
        public bool IsOnline
        {
            get
            {
                // Not registered always gives false, whatever ST holds. When registered, every
                // status except offline counts as online.
                return IsRegistered &&
                    ST != PSM_STATUS.PSM_STATUS_OFFLINE;
            }
        }

        /// <summary>
        /// デバイスがオフライン状態
        /// </summary>
        public bool IsOffline
        {
            get
            {
                // IsOnline and IsOffline are both false when the printer is not registered; they
                // are never both true.
                return IsRegistered &&
                    ST == PSM_STATUS.PSM_STATUS_OFFLINE;
            }
        }

        /// <summary>
        /// プリンターのメンテナンス作業が実施できるかどうかを示す
        /// True: 実施可能、False: 実施不可
        /// </summary>
        public bool CanMaintenance
        {
            get
            {
                // CanMaintenance, CanDiagnosis and CanGrayAdjustment use the same condition as
                // IsOnline.
                return IsRegistered &&
                     ST != PSM_STATUS.PSM_STATUS_OFFLINE;
            }
        }

        /// <summary>
        /// Diagnosisが
        /// True: 実施可能、False: 実施不可
        /// </summary>
        public bool CanDiagnosis
        {
            get
            {
                return IsRegistered &&
                    ST != PSM_STATUS.PSM_STATUS_OFFLINE;
            }
        }

        /// <summary>
        /// Virtual, so a derived class can replace the rule. The base rule adds one requirement to
        /// the online condition: Papers must contain at least one entry with a non-empty name.
        /// </summary>
        public virtual bool CanSetting
        {
            get
            {
                if (IsRegistered &&
                    ST != PSM_STATUS.PSM_STATUS_OFFLINE)
                {
                    // With only the unnamed roll entry that the constructor adds, the count is 0
                    // and settings stay unavailable even while the printer is online.
                    if (this.Papers.Count(y => !string.IsNullOrEmpty(y.Name)) <= 0)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// インク量。
        /// </summary>
        public int InkY
        {
            get
            {
                return this.inkY;
            }
            set
            {
                SetProperty(ref this.inkY, value);
            }
        }
        public int InkLC
        {
            get
            {
                return this.inkLC;
            }
            set
            {
                SetProperty(ref this.inkLC, value);
            }
        }
        public int InkC
        {
            get
            {
                return this.inkC;
            }
            set
            {
                SetProperty(ref this.inkC, value);
            }
        }
        public int InkLM
        {
            get
            {
                return this.inkLM;
            }
            set
            {
                SetProperty(ref this.inkLM, value);
            }
        }
        public int InkBK
        {
            get
            {
                return this.inkBK;
            }
            set
            {
                SetProperty(ref this.inkBK, value);
            }
        }
        public int InkM
        {
            get
            {
                return this.inkM;
            }
            set
            {
                SetProperty(ref this.inkM, value);
            }
        }
        public int InkMT
        {
            get
            {
                return this.inkMT;
            }
            set
            {
                SetProperty(ref this.inkMT, value);
            }
        }
        public int InkYST
        {
            get
            {
                return this.inkYST;
            }
            set
            {
                SetProperty(ref this.inkYST, value);
            }
        }
        public int InkLCST
        {
            get
            {
                return this.inkLCST;
            }
            set
            {
                SetProperty(ref this.inkLCST, value);
            }
        }
        public int InkCST
        {
            get
            {
                return this.inkCST;
            }
            set
            {
                SetProperty(ref this.inkCST, value);
            }
        }
        public int InkLMST
        {
            get
            {
                return this.inkLMST;
            }
            set
            {
                SetProperty(ref this.inkLMST, value);
            }
        }
        public int InkBKST
        {
            get
            {
                return this.inkBKST;
            }
            set
            {
                SetProperty(ref this.inkBKST, value);
            }
        }
        public int InkMST
        {
            get
            {
                return this.inkMST;
            }
            set
            {
                SetProperty(ref this.inkMST, value);
            }
        }
        public int InkMTST
        {
            get
            {
                return this.inkMTST;
            }
            set
            {
                SetProperty(ref this.inkMTST, value);
            }
        }
        
        /// <summary>
        /// 最終メンテナンス時刻。
        /// </summary>
        public DateTime? LastMainte
        {
            get
            {
                // The date is loaded lazily. Only a null backing field triggers a read from
                // AppConfig under this printer's SN, so once a date is loaded or set, the stored
                // value is not read again.
                if (!this.lastMainte.HasValue)
                {
                    // プロパティファイルから読み込む
                    string val = AppConfig.Instance.GetDateProperty(this.SN);
                    // An empty or missing stored value leaves the result null, and the next read
                    // queries AppConfig again.
                    if (!string.IsNullOrEmpty(val))
                    {
                        // DateTime.Parse reads the text with the current culture and throws
                        // FormatException if the stored text is not a date.
                        this.lastMainte = DateTime.Parse(val);
                    }
                }
                return this.lastMainte;
            }
            set
            {
                // The field is updated through SetProperty first, so the persist step below sees
                // the new value.
                SetProperty(ref this.lastMainte, value);
                // プロパティファイルに日時を保持
                if (this.lastMainte.HasValue)
                {
                    // The nullable's ToString uses the current-culture form, which is the form
                    // DateTime.Parse expects on the next load. Assigning null persists nothing, so
                    // the old stored date comes back on the next read after the field is null
                    // again.
                    AppConfig.Instance.SetDateProperty(this.SN, this.lastMainte.ToString());
                }
            }
        }

        /// <summary>
        /// Buzzer音量。
        /// </summary>
        public PSM_BUZZER Buzzer
        {
            get
            {
                return this.buzzer;
            }
            set
            {
                SetProperty(ref this.buzzer, value);
            }
        }

        /// <summary>
        /// スリープ移行時間。
        /// </summary>
        public int SleepTime
        {
            get
            {
                return this.sleepTime;
            }
            set
            {
                SetProperty(ref this.sleepTime, value);
            }
        }

        /// <summary>
        /// 自動クリア設定。
        /// </summary>
        public bool? PeriodNC
        {
            get
            {
                return this.periodNC;
            }
            set
            {
                SetProperty(ref this.periodNC, value);
            }
        }

        /// <summary>
        /// 高速モード。
        /// </summary>
        public bool? HiSpeed
        {
            get
            {
                return this.hiSpeed;
            }
            set
            {
                SetProperty(ref this.hiSpeed, value);
            }
        }

        /// <summary>
        /// 乾燥物添加。
        /// </summary>
        public bool? DryAddition
        {
            get
            {
                return this.dryAddition;
            }
            set
            {
                SetProperty(ref this.dryAddition, value);
            }
        }

        /// <summary>
        /// 印刷センター。
        /// </summary>
        public PSM_CENTERING? Centering
        {
            get
            {
                return this.centering;
            }
            set
            {
                SetProperty(ref this.centering, value);
            }
        }

        /// <summary>
        /// ブレーカインターロック。
        /// </summary>
        public bool? BreakerInterlock
        {
            get
            {
                return this.breakerInterlock;
            }
            set
            {
                SetProperty(ref this.breakerInterlock, value);
            }
        }

        /// <summary>
        /// 葉書注意喚起１
        /// RFIU有りの場合の設定用
        /// </summary>
        public PSM_NOTIFY_CUSTOM_TYPE HagakiNoticeType1
        {
            get
            {
                return this.hagakiNoticeType1;
            }
            set
            {
                SetProperty(ref this.hagakiNoticeType1, value);
            }
        }

        /// <summary>
        /// 葉書注意喚起２
        /// RFIU無しの場合の設定用
        /// </summary>
        public bool? HagakiNoticeType2
        {
            get
            {
                return this.hagakiNoticeType2;
            }
            set
            {
                SetProperty(ref this.hagakiNoticeType2, value);
            }
        }

        /// <summary>
        /// 用紙注意喚起
        /// </summary>
        public PSM_NOTIFY_TYPE NoticeType
        {
            get
            {
                return this.noticeType;
            }
            set
            {
                SetProperty(ref this.noticeType, value);
            }
        }

        /// <summary>
        /// 残量管理機能。
        /// </summary>
        public bool? RemainMgr
        {
            get
            {
                return this.remainMgr;
            }
            set
            {
                SetProperty(ref this.remainMgr, value);
            }
        }

        /// <summary>
        /// 描画ドライバーのハンドル。
        /// プリンタドライバに対する描画命令はこのハンドル経由で行う。
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return this.handle;
            }
            set
            {
                SetProperty(ref this.handle, value);
            }
        }
        /// <summary>
        /// プリンターのグレー調整が実施できるかどうかを示す
        /// True: 実施可能、False: 実施不可
        /// </summary>
        public bool CanGrayAdjustment
        {
            get
            {
                return IsRegistered &&
                     ST != PSM_STATUS.PSM_STATUS_OFFLINE;
            }
        }

        /// <summary>
        /// The EnableCollectionSynchronization registration belongs to the instance created in the
        /// constructor. A collection assigned later through this setter, or through the Error2,
        /// Papers and PaperFeedingDevice setters, is not registered here.
        /// </summary>
        public ObservableCollection<Information> Error1
        {
            get
            {
                return this.error1;
            }
            set
            {
                SetProperty(ref this.error1, value);
            }
        }

        public ObservableCollection<Information> Error2
        {
            get
            {
                return this.error2;
            }
            set
            {
                SetProperty(ref this.error2, value);
            }
        }


        #endregion
    }
}
