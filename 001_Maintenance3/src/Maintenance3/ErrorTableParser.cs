/*
 * Classifies printer event IDs with no stored state. Fixed ID lists pick out ink and
 * maintenance-box errors and warnings. Numeric ranges starting at 10000, 20000 and 30000 mark
 * warnings and fatal errors. It also turns a count of seconds since 1970 into local time.
 */
using System;
using System.Windows;
using PSMSDK.PSMSDKWrapper.Define;

namespace Maintenance3
{
	public static class ErrorTableParser
    {
        /// <summary>
        /// The values serve only as bounds in IsWarning and IsFatalError, cast to int and compared
        /// with the event ID.
        /// </summary>
        enum ERRORLEVEL
        {
            ERRORLEVEL_WARNING = 10000,
            ERRORLEVEL_ERROR = 20000,
            ERRORLEVEL_FATAL = 30000,
		}
        public static bool IsInkError(int in_EventID)
        {
            if((in_EventID == 22202)        //	インク残量がありません。
              || (in_EventID == 22203)	    //	現在セットされているカートリッジは使用できません。	
              || (in_EventID == 22207)		//	現在セットされているカートリッジは使用できません。	
              || (in_EventID == 22208)		//	交換サイクル終了。	
              )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IsInkWarning(int in_EventID)
        {
            if (in_EventID == 12201)        //	インク残量が少なくなっています。	
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IsMntInkError(int in_EventID)
        {
            if((in_EventID == 22401)     // メンテナンスボックス エラー
              || (in_EventID == 22402)
              || (in_EventID == 22403)
              || (in_EventID == 22404)
              )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IsMntInkWarning(int in_EventID)
        {
            if (in_EventID == 12401)        // メンテナンスボックス 警告
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IsWarning(int in_EventID)
        {
            // This is a half-open range from 10000 to 19999, so ink warning 12201 counts as a
            // warning and ink error 22202 does not.
            if((in_EventID >= (int)ERRORLEVEL.ERRORLEVEL_WARNING)
               && (in_EventID < (int)ERRORLEVEL.ERRORLEVEL_ERROR)
               )

            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IsFatalError(int in_EventID)
        {
            // There is no upper bound, so any ID of 30000 or more is fatal. Nothing here tests the
            // 20000 to 29999 band on its own.
            if(in_EventID >= (int)ERRORLEVEL.ERRORLEVEL_FATAL)
            {
                return true;
            }else
            {
                return false;
            }
        }

        /// <summary>
        /// The base DateTime has Unspecified kind, which ToLocalTime treats as UTC, so the argument
        /// is read as Unix seconds. For example, 3600 becomes 01:00 UTC on that day, shown in the
        /// local time zone.
        /// </summary>
        public static DateTime getTime(long time)
        {
            DateTime orgTime = new DateTime(1970, 1, 1, 0, 00, 00);
            DateTime getTime = orgTime;

            // If AddSeconds leaves DateTime's range, the exception is swallowed and the
            // unconverted 1970 base value is returned.
            try
            {
                getTime = orgTime.AddSeconds(time).ToLocalTime();
            }
            catch { }

            return getTime;
        }
	}
}
