/*
 * Holds one set of automatic nozzle-check settings as a bindable object: a preset mode plus five
 * parameters, some typed by SDK enumerations and two plain integers. Every property setter routes
 * through SetProperty inherited from BindableBase. The constructor fills all six fields with
 * starting values, so a new instance has usable values before any device values are copied in.
 * Clipper owns one instance through its CisSetting property.
 */
using PSMSDK.PSMSDKWrapper.Define;
using BaseLibrary.Common;

namespace Maintenance3
{
    /// <summary>
    /// CIS設定に関わる情報を格納したクラスです
    /// </summary>
    public class CISSetting : BindableBase
    {
        /// <summary>
        /// 環境プリセットID
        /// </summary>
        private MNT_AUTONOZZLECHECK_MODE_TYPE presetID;

        /// <summary>
        /// Autoジョブ設定種類
        /// </summary>
        private PSM_AUTONOZZLECHECK_JOB_TYPE param1;

        /// <summary>
        /// 検出結果付きプリントジョブ設定値
        /// </summary>
        private int param2;

        /// <summary>
        /// 補完動作
        /// </summary>
        private PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE param3;

        /// <summary>
        /// 動作対象ページ数
        /// </summary>
        private int param4;

        /// <summary>
        /// 動作が必要なノズルがある場合の動作内容
        /// </summary>
        private PSM_AUTONOZZLECHECK_ACTION_TYPE param5;

        /// <summary>
        /// 環境プリセットID
        /// </summary>

        public MNT_AUTONOZZLECHECK_MODE_TYPE PresetID
        {
            get
            {
                return this.presetID;
            }
            set
            {
                SetProperty(ref this.presetID, value);
            }
        }

        /// <summary>
        /// Auto Att機能ON/OFFジョブ選択
        /// </summary>
        public PSM_AUTONOZZLECHECK_JOB_TYPE Param1
        {
            get
            {
                return this.param1;
            }
            set
            {
                SetProperty(ref this.param1, value);
            }
        }
        /// <summary>
        /// 検出結果付きプリントジョブ設定値
        /// </summary>
        public int Param2
        {
            get
            {
                return this.param2;
            }
            set
            {
                SetProperty(ref this.param2, value);
            }
        }
        /// <summary>
        /// 補完動作
        /// </summary>
        public PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE Param3
        {
            get
            {
                return this.param3;
            }
            set
            {
                SetProperty(ref this.param3, value);
            }
        }
        /// <summary>
        /// 動作対象ページ数
        /// </summary>
        public int Param4
        {
            get
            {
                return this.param4;
            }
            set
            {
                SetProperty(ref this.param4, value);
            }
        }
        /// <summary>
        /// 動作が必要なノズルがある場合の動作内容
        /// </summary>
        public PSM_AUTONOZZLECHECK_ACTION_TYPE Param5
        {
            get
            {
                return this.param5;
            }
            set
            {
                SetProperty(ref this.param5, value);
            }
        }

        /// <summary>
        /// Starting values are the standard mode, the auto job type, 25 for Param2, the
        /// high-quality complementary type, 1 for Param4 and the stop action. They are written to
        /// the backing fields directly rather than through the setters, so SetProperty is not
        /// called during construction.
        /// </summary>
        public CISSetting()
        {
            presetID = MNT_AUTONOZZLECHECK_MODE_TYPE.MNT_AUTONOZZLECHECK_MODE_STD;
            param1 = PSM_AUTONOZZLECHECK_JOB_TYPE.PSM_AUTONOZZLECHECK_JOB_AUTO;
            // Param2 and Param4 have no range check here or in their setters. Any int assigned
            // later, including zero or a negative number, is stored as is.
            param2 = 25;
            param3 = PSM_AUTONOZZLECHECK_COMPLEMENTARY_TYPE.PSM_AUTONOZZLECHECK_COMPLEMENTARY_HIGHQUALITY;
            param4 = 1;
            param5 = PSM_AUTONOZZLECHECK_ACTION_TYPE.PSM_AUTONOZZLECHECK_ACTION_STOP;
        }
        
    }
}
