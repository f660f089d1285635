/*
 * Fetches one row from the T_HD_KEYPERSON table in the KeyPerson.db3 SQLite file under the
 * application path, matched on f_id. It copies each column, trimmed, into a new KeyPersonInfo. Any
 * failure while reading or copying surfaces as a plain Exception carrying the original message.
 * The temporary dictionary is cleared on every path before returning.
 */
using System;
using System.Collections.Generic;
using VALTATRA.Public;
using VALTATRA.Main.Model;

namespace VALTATRA.Main.BLL
{
    public class OperKeyPerson
    {
        /// <summary>
        /// aId must not be null, because Trim runs on it outside the try block, so a null id throws
        /// NullReferenceException directly rather than through the catch.
        /// </summary>
        public static KeyPersonInfo Func_GetKeyPersonInfo(string aId)
        {
            KeyPersonInfo keyPersonInfo = null;
            Dictionary<string, string> recordInfo = null;
            // Single quotes in the id are doubled so they stay inside the SQL literal; for
            // example, O'Neil becomes 'O''Neil'.
            string full_sql = "SELECT * FROM T_HD_KEYPERSON WHERE f_id='" + aId.Trim().Replace("'", "''") + "'";

            try
            {
                recordInfo = DBHelper.SQLite.getSingleRecord(PublicVar._AppPath + "\\database\\KeyPerson.db3", full_sql);
                // When no record comes back, no object is built and the method returns null.
                if(recordInfo != null)
                {
                    keyPersonInfo = new KeyPersonInfo();
                    // Every column name must exist as a key, or the dictionary indexer throws
                    // KeyNotFoundException, which the catch turns into a plain Exception.
                    keyPersonInfo.F_ADD_PERSON = recordInfo["f_add_person"].Trim();
                    keyPersonInfo.F_ADD_TIME = recordInfo["f_add_time"].Trim();
                    keyPersonInfo.F_AGNAME = recordInfo["f_agname"].Trim();
                    keyPersonInfo.F_BIRTHDAY = recordInfo["f_birthday"].Trim();
                    keyPersonInfo.F_CARDID = recordInfo["f_cardid"].Trim();
                    keyPersonInfo.F_CASE_TYPE = recordInfo["f_case_type"].Trim();
                    keyPersonInfo.F_EFFECT_REGION = recordInfo["f_effect_region"].Trim();
                    keyPersonInfo.F_HOME_ADDRESS = recordInfo["f_home_address"].Trim();
                    keyPersonInfo.F_HOME_REGION = recordInfo["f_home_region"].Trim();
                    keyPersonInfo.F_ID = recordInfo["f_id"].Trim();
                    keyPersonInfo.F_IS_STOP = recordInfo["f_is_stop"].Trim();
                    keyPersonInfo.F_MODIFY_TIME = recordInfo["f_modify_time"].Trim();
                    keyPersonInfo.F_NAME = recordInfo["f_name"].Trim();
                    keyPersonInfo.F_NAME_PY = recordInfo["f_name_py"].Trim();
                    keyPersonInfo.F_NATION = recordInfo["f_nation"].Trim();
                    keyPersonInfo.F_NOW_ADDRESS = recordInfo["f_now_address"].Trim();
                    keyPersonInfo.F_NOW_REGION = recordInfo["f_now_region"].Trim();
                    keyPersonInfo.F_SEX = recordInfo["f_sex"].Trim();
                    keyPersonInfo.F_TRACE_END = recordInfo["f_trace_end"].Trim();
                    keyPersonInfo.F_TRACE_ORG = recordInfo["f_trace_org"].Trim();
                    keyPersonInfo.F_TRACE_REASON = recordInfo["f_trace_reason"].Trim();
                    keyPersonInfo.F_TRACE_REGION = recordInfo["f_trace_region"].Trim();
                    keyPersonInfo.F_TRACE_START = recordInfo["f_trace_start"].Trim();
                    keyPersonInfo.F_TRACER = recordInfo["f_tracer"].Trim();
                    keyPersonInfo.F_TRACER_AT = recordInfo["f_tracer_at"].Trim();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if(recordInfo != null)
                {
                    recordInfo.Clear();
                    recordInfo = null;
                }
            }

            return keyPersonInfo;
        }
    }
}
