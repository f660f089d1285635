/*
 * Decides whether a checked person or vehicle is on any local watch list and records each hit.
 * execute tries the person lists in a fixed order: focus, suspect, escapee, investigate, drug,
 * petition and important. executeCar tries BDQCar, SuspectCar and Investigate. The first list that
 * reports a match stops the search, writes one alarm row to the check database with the operator
 * name and current time, and returns true. Each list test counts matching rows with SQL COUNT,
 * matches by ID or plate when one is given and otherwise by name or owner, and treats a missing
 * database file or any query error as no match.
 */
using System;

namespace WeldaVex.impl
{
    public class Compare
    {
        /// <summary>
        /// Only one alarm row is written per call, even when several lists would match, because
        /// each branch returns right after saving. Returns false without writing anything when no
        /// list matches.
        /// </summary>
        public static bool execute(string name,string cardId)
        {
            //重点人员库
            if (isFocus(name, cardId))
            {
                saveAlarmPerson(name, cardId);
                return true;
            }
            //可疑人员库
            if (isSuspect(name, cardId))
            {
                saveAlarmPerson(name, cardId);
                return true;
            }
            //在逃人员库
            if (isEscapee(name, cardId))
            {
                saveAlarmPerson(name, cardId);
                return true;
            }
            //人口库
            if (isInvestigatePerson(name, cardId))
            {
                saveAlarmPerson(name, cardId);
                return true;
            }
            //吸毒人员
            if (isDrug(name, cardId))
            {
                saveAlarmPerson(name, cardId);
                return true;
            }
            //上访人员
            if (isPetition(name, cardId))
            {
                saveAlarmPerson(name, cardId);
                return true;
            }
            //要客人员
            if (isImportant(name, cardId))
            {
                saveAlarmPerson(name, cardId);
                return true;
            }
            // Reached only when every list either had no match, was missing or failed its query.
            return false;
        }

        /// <summary>
        /// Same pattern as execute, for vehicles: the local car list first, then suspect cars, then
        /// the car columns of the investigate database.
        /// </summary>
        public static bool executeCar(string owner, string carNumber)
        {
            //本地车辆库
            if (isBDQCar(owner, carNumber))
            {
                saveAlarmCar(owner, carNumber);
                return true;
            }
            //重点车辆库
            if (isSuspectCar(owner, carNumber))
            {
                saveAlarmCar(owner, carNumber);
                return true;
            }
            //人口库
            if (isInvestigateCar(owner, carNumber))
            {
                saveAlarmCar(owner, carNumber);
                return true;
            }
            return false;
        }

        #region 人员比对
        /// <summary>
        /// A non-empty ID is matched against SFZH or SFZH18, and the name is then ignored; only an
        /// empty ID falls back to matching XM by name. A null name becomes an empty literal, so
        /// with both inputs null the condition is " WHERE XM=''".
        /// </summary>
        private static bool isEscapee(string name, string cardId)
        {
            if (!Escapee.isExist())
            {
                return false;
            }
            string typeCondition = "";
            if (cardId != null && cardId.Trim() != "")
            {
                typeCondition = typeCondition + " WHERE (SFZH='" + escapeSql(cardId) + "' OR SFZH18='" + escapeSql(cardId)+"')";
            }
            else if (typeCondition.Trim() == "")
            {
                typeCondition = typeCondition + " WHERE XM='" + escapeSql(name) + "'";
            }
            else
            {
                typeCondition = typeCondition + " AND XM='" + escapeSql(name) + "'";
            }
            string sql = "SELECT COUNT(0) FROM Escapee" + typeCondition;
            bool result = false;
            try
            {
                // COUNT(0) gives the number of matching rows, and any count above zero is a hit.
                // An unparsable result or a query error lands in the catch and yields false.
                result = int.Parse(DBHelper.SQLite.executeScalar(Escapee.getBlacklistPath(), null, sql)) > 0;
            }
            catch (Exception ex)
            {
                result = false;
                App.MyLog.e("Compare->isEscapee()" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Drug list: the ID is matched against C_SFZHM only; otherwise the name is matched against
        /// C_XM.
        /// </summary>
        private static bool isDrug(string name, string cardId)
        {
            if (!Drug.isExist())
            {
                return false;
            }
            string typeCondition = "";
            if (cardId != null && cardId.Trim() != "")
            {
                typeCondition = typeCondition + " WHERE (C_SFZHM='" + escapeSql(cardId) + "')";
            }
            else if (typeCondition.Trim() == "")
            {
                typeCondition = typeCondition + " WHERE C_XM='" + escapeSql(name) + "'";
            }
            else
            {
                typeCondition = typeCondition + " AND C_XM='" + escapeSql(name) + "'";
            }
            string sql = "SELECT COUNT(0) FROM Drug" + typeCondition;
            bool result = false;
            try
            {
                result = int.Parse(DBHelper.SQLite.executeScalar(Drug.getBlacklistPath(), null, sql)) > 0;
            }
            catch (Exception ex)
            {
                result = false;
                App.MyLog.e("Compare->isDrug()" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Petition list: the ID is matched against F_CARDID or F_CARDID18; otherwise the name is
        /// matched against F_NAME.
        /// </summary>
        private static bool isPetition(string name, string cardId)
        {
            if (!Petition.isExist())
            {
                return false;
            }
            string typeCondition = "";
            if (cardId != null && cardId.Trim() != "")
            {
                typeCondition = typeCondition + " WHERE (F_CARDID='" + escapeSql(cardId) + "' OR F_CARDID18='" + escapeSql(cardId) + "')";
            }
            else if (typeCondition.Trim() == "")
            {
                typeCondition = typeCondition + " WHERE F_NAME='" + escapeSql(name) + "'";
            }
            else
            {
                typeCondition = typeCondition + " AND F_NAME='" + escapeSql(name) + "'";
            }
            string sql = "SELECT COUNT(0) FROM Petition" + typeCondition;
            bool result = false;
            try
            {
                result = int.Parse(DBHelper.SQLite.executeScalar(Petition.getBlacklistPath(), null, sql)) > 0;
            }
            catch (Exception ex)
            {
                result = false;
                App.MyLog.e("Compare->isPetition()" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// The important list uses the same columns and the same fallback as the petition list.
        /// </summary>
        private static bool isImportant(string name, string cardId)
        {
            if (!Important.isExist())
            {
                return false;
            }
            string typeCondition = "";
            if (cardId != null && cardId.Trim() != "")
            {
                typeCondition = typeCondition + " WHERE (F_CARDID='" + escapeSql(cardId) + "' OR F_CARDID18='" + escapeSql(cardId) + "')";
            }
            else if (typeCondition.Trim() == "")
            {
                typeCondition = typeCondition + " WHERE F_NAME='" + escapeSql(name) + "'";
            }
            else
            {
                typeCondition = typeCondition + " AND F_NAME='" + escapeSql(name) + "'";
            }
            string sql = "SELECT COUNT(0) FROM Important" + typeCondition;
            bool result = false;
            try
            {
                result = int.Parse(DBHelper.SQLite.executeScalar(Important.getBlacklistPath(), null, sql)) > 0;
            }
            catch (Exception ex)
            {
                result = false;
                App.MyLog.e("Compare->isImportant" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Suspect list: the ID is matched against F_CARDID or F_CARDID18, otherwise the name
        /// against F_NAME. The OR needs no parentheses here because no other condition is added.
        /// result keeps its initial false if the query throws.
        /// </summary>
        private static bool isSuspect(string name, string cardId)
        {
            if (!Suspect.isExist())
            {
                return false;
            }
            string typeCondition = "";
            if (cardId != null && cardId.Trim() != "")
            {
                typeCondition = typeCondition + " WHERE F_CARDID='" + escapeSql(cardId) + "' OR F_CARDID18='" + escapeSql(cardId) + "'";
            }
            else if (typeCondition.Trim() == "")
            {
                typeCondition = typeCondition + " WHERE F_NAME='" + escapeSql(name) + "'";
            }
            else
            {
                typeCondition = typeCondition + " AND F_NAME='" + escapeSql(name) + "'";
            }
            string sql = "SELECT COUNT(0) FROM Suspect" + typeCondition;
            bool result = false;
            try
            {
                result = int.Parse(DBHelper.SQLite.executeScalar(Suspect.getBlacklistPath(), null, sql)) > 0;
            }
            catch (Exception ex)
            {
                App.MyLog.e("Compare->isSuspect()" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Focus list, held in table Focus of FocusPerson's database, with the same columns and
        /// fallback as the suspect list.
        /// </summary>
        private static bool isFocus(string name, string cardId)
        {
            if (!FocusPerson.isExist())
            {
                return false;
            }
            string typeCondition = "";
            if (cardId != null && cardId.Trim() != "")
            {
                typeCondition = typeCondition + " WHERE F_CARDID='" + escapeSql(cardId) + "' OR F_CARDID18='" + escapeSql(cardId) + "'";
            }
            else if (typeCondition.Trim() == "")
            {
                typeCondition = typeCondition + " WHERE F_NAME='" + escapeSql(name) + "'";
            }
            else
            {
                typeCondition = typeCondition + " AND F_NAME='" + escapeSql(name) + "'";
            }
            string sql = "SELECT COUNT(0) FROM Focus" + typeCondition;
            bool result = false;
            try
            {
                result = int.Parse(DBHelper.SQLite.executeScalar(FocusPerson.getBlacklistPath(), null, sql)) > 0;

            }
            catch (Exception ex)
            {
                App.MyLog.e("Compare->isFocus()" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 比对人口库
        /// </summary>
        private static bool isInvestigatePerson(string name, string cardId)
        {
            //如果人口库不存在,那么返回不存在
            if (!Investigate.isExist())
            {
                return false;
            }
            string typeCondition = "";
            // The ID is matched against f_cardid only, otherwise the name against f_name. The same
            // Investigate database also holds the car columns that isInvestigateCar queries.
            if (cardId != null && cardId.Trim() != "")
            {
                typeCondition = typeCondition + " WHERE f_cardid='" + escapeSql(cardId) + "'";
            }
            else if (typeCondition.Trim() == "")
            {
                typeCondition = typeCondition + " WHERE f_name='" + escapeSql(name) + "'";
            }
            else
            {
                typeCondition = typeCondition + " AND f_name='" + escapeSql(name) + "'";
            }
            string sql = "SELECT COUNT(0) FROM Investigate" + typeCondition;
            bool result = false;
            try
            {
                result = int.Parse(DBHelper.SQLite.executeScalar(Investigate.getBlacklistPath(), null, sql)) > 0;

            }
            catch (Exception ex)
            {
                App.MyLog.e("Compare->isInvestigatePerson()" + ex.Message);
            }
            return result;
        }
        #endregion

        #region 车辆比对
        /// <summary>
        /// Local car list: a non-empty plate matches HPHM. Otherwise the owner is compared with SYR
        /// after rtrim strips trailing spaces from the stored value, so a stored "X  " still
        /// matches owner "X". Unlike SuspectCar.compare, the plate is not upper-cased here.
        /// </summary>
        private static bool isBDQCar(string owner, string carNumber)
        {
            if (!BDQCar.isExist())
            {
                return false;
            }
            string typeCondition = "";
            if (carNumber != null && carNumber.Trim() != "")
            {
                typeCondition = typeCondition + " WHERE HPHM='" + escapeSql(carNumber) + "'";
            }
            else if (typeCondition.Trim() == "")
            {
                typeCondition = typeCondition + " WHERE rtrim(SYR)='" + escapeSql(owner) + "'";
            }
            else
            {
                typeCondition = typeCondition + " AND rtrim(SYR)='" + escapeSql(owner) + "'";
            }
            string sql = "SELECT COUNT(0) FROM BDQCar" + typeCondition;
            bool result = false;
            try
            {
                result = int.Parse(DBHelper.SQLite.executeScalar(BDQCar.getBlacklistPath(), null, sql)) > 0;
            }
            catch (Exception ex)
            {
                App.MyLog.e("Compare->isBDQCar()" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Suspect-car list: the plate is matched against F_CARCODE, otherwise the owner against
        /// F_HOSTNAME, both exactly as given.
        /// </summary>
        private static bool isSuspectCar(string owner, string carNumber)
        {
            if (!SuspectCar.isExist())
            {
                return false;
            }
            string typeCondition = "";
            if (carNumber != null && carNumber.Trim() != "")
            {
                typeCondition = typeCondition + " WHERE F_CARCODE='" + escapeSql(carNumber) + "'";
            }
            else if (typeCondition.Trim() == "")
            {
                typeCondition = typeCondition + " WHERE F_HOSTNAME='" + escapeSql(owner) + "'";
            }
            else
            {
                typeCondition = typeCondition + " AND F_HOSTNAME='" + escapeSql(owner) + "'";
            }
            string sql = "SELECT COUNT(0) FROM SuspectCar" + typeCondition;
            bool result = false;
            try
            {
                result = int.Parse(DBHelper.SQLite.executeScalar(SuspectCar.getBlacklistPath(), null, sql)) > 0;
            }
            catch (Exception ex)
            {
                App.MyLog.e("Compare->isSuspectCar()" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Car test against the f_carcode and f_hostname columns of the Investigate database, with
        /// the same plate-first fallback.
        /// </summary>
        private static bool isInvestigateCar(string owner, string carNumber)
        {
            if (!Investigate.isExist())
            {
                return false;
            }
            string typeCondition = "";
            if (carNumber != null && carNumber.Trim() != "")
            {
                typeCondition = typeCondition + " WHERE f_carcode='" + escapeSql(carNumber) + "'";
            }
            else if (typeCondition.Trim() == "")
            {
                typeCondition = typeCondition + " WHERE f_hostname='" + escapeSql(owner) + "'";
            }
            else
            {
                typeCondition = typeCondition + " AND f_hostname='" + escapeSql(owner) + "'";
            }
            string sql = "SELECT COUNT(0) FROM Investigate" + typeCondition;
            bool result = false;
            try
            {
                result = int.Parse(DBHelper.SQLite.executeScalar(Investigate.getBlacklistPath(), null, sql)) > 0;
            }
            catch (Exception ex)
            {
                App.MyLog.e("Compare->isInvestigate()" + ex.Message);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 保存人员比中记录
        /// </summary>
        private static void saveAlarmPerson(string name, string cardId)
        {
            // Values are placed into quoted literals after escapeSql, and the row goes to the
            // check database, not to the list that matched.
            string sql = "INSERT INTO T_AlarmPerson(F_Name,F_CardId,F_UserName,F_AlarmTime) VALUES('{0}','{1}','{2}','{3}')";
            // The operator name comes from App.MyConfig and is escaped like the inputs. The alarm
            // time is local time as a 14-digit yyyyMMddHHmmss string.
            string _sql = string.Format(sql, escapeSql(name), escapeSql(cardId), escapeSql(App.MyConfig.getUserName()), DateTime.Now.ToString("yyyyMMddHHmmss"));
            try
            {
                DBHelper.SQLite.executeNonQuery(App.MyConst.DB_CHECK, null, _sql);
            }
            catch (Exception ex)
            {
                // An insert failure is only logged, so execute still returns true and the hit is
                // reported even though no record was stored.
                App.MyLog.e("Compare->saveAlarmPerson()" + ex.Message);
            }
        }

        /// <summary>
        /// 保存车辆比中记录
        /// </summary>
        private static void saveAlarmCar(string owner, string carNumber)
        {
            // Same as saveAlarmPerson, writing owner and plate into T_AlarmCar.
            string sql = "INSERT INTO T_AlarmCar(F_HostName,F_CarCode,F_UserName,F_AlarmTime) VALUES('{0}','{1}','{2}','{3}')";
            string _sql = string.Format(sql, escapeSql(owner), escapeSql(carNumber), escapeSql(App.MyConfig.getUserName()), DateTime.Now.ToString("yyyyMMddHHmmss"));
            try
            {
                DBHelper.SQLite.executeNonQuery(App.MyConst.DB_CHECK, null, _sql);
            }
            catch (Exception ex)
            {
                // As with person alarms, a failed insert does not change the true result of
                // executeCar.
                App.MyLog.e("Compare->saveAlarmCar()" + ex.Message);
            }
        }

        /// <summary>
        /// Applies the same quote doubling as the list classes: each ' becomes '' and null stays
        /// null.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
