/*
 * Manages item records in table T_JCZ_CJARTICLE of the DB_JCZ SQLite database, together with up to
 * four photo files per record. createId builds a record id from a per-day counter kept in an XML
 * file. addNew and modify write the row through positional-parameter SQL from the two private
 * builders, then move photo files into a dated folder named after the id. delete and deleteBatch
 * remove rows first and then remove photo files, whose paths are rebuilt from the id. All photo
 * work runs in its own try after the database commit, so a file error is logged but does not turn
 * the result false.
 */
using DBHelper;
using Models;
using App;
using System.
Collections.
Generic;
using System;
using System.
Data;
using System.
IO;
using System.
Text;
using Utils;

namespace BELVIRA.
impl
{
	internal class Article
	{
		/// <summary>
		/// Returns "W" + Device.getImeiLast() + yyMMdd + counter, or "" if any step throws.
		/// </summary>
		public static string createId()
		{
			string text = "";
			string text2 = "0";
			System.DateTime now = System.DateTime.Now;
			string text3 = now.ToString("yyyyMMdd");
			try
			{
				// The stored date tells whether the counter belongs to today; on a new day the
				// counter restarts from "0".
				string attribute = Utils.Xml.getAttribute(App.MyConst.GUID_FILE, "orderid", "car", "date");
				if (attribute != text3)
				{
					text2 = "0";
				}
				else
				{
					text2 = Utils.Xml.getAttribute(MyConst.GUID_FILE, "orderid", "car", "id");
				}
				// The new counter and today's date are written back before the id is built, so the
				// next call continues from this value.
				text2 = Utils.Text.getNextOrderId(text2, 4);
				Utils.Xml.setAttribute(MyConst.GUID_FILE, "orderid", "car", "id", text2);
				Utils.Xml.setAttribute(MyConst.GUID_FILE, "orderid", "car", "date", text3);
				text = $"W{Device.getImeiLast()}{System.DateTime.Now.ToString("yyMMdd")}{text2}";
			}
			catch
			{
				text = "";
			}
			return text;
		}

		/// <summary>
		/// Pages through records of one upload state, newest id first; e.g. pageIndex 2 and
		/// pageSize 20 give LIMIT 40,20. filter is appended after the WHERE clause, so it must be
		/// empty or begin with a condition such as AND. Returns null when the query throws.
		/// </summary>
		public DataTable getList(int pageIndex, int pageSize, bool isUpload, string filter)
		{
			DataTable table = null;
			int num = pageIndex * pageSize;
			// F_ISUPLOAD is '0' for records not yet uploaded, which is the value addNew stores.
			string text = " WHERE F_ISUPLOAD='0'";
			if (isUpload)
			{
				text = " WHERE F_ISUPLOAD='1'";
			}
			string sql = "SELECT F_ARTICLEID,F_ARTICLETYPE,F_UNIT,F_NUM,F_INPUTTIME,F_UPLOADTIME FROM T_JCZ_CJARTICLE" + text + " " + filter + " ORDER BY F_ARTICLEID DESC LIMIT " + num + "," + pageSize;
			try
			{
				table = SQLite.executeQuery(MyConst.DB_JCZ, null, sql);
			}
			catch (Exception ex)
			{
				table = null;
				MyLog.e("Location->getList()" + ex.Message);
			}
			return table;
		}

		/// <summary>
		/// Returns true once the insert commits, even if moving photos later fails; returns false
		/// for a null argument or a failed insert.
		/// </summary>
		public static bool addNew(ArticleInfo articleInfo)
		{
			if (ReferenceEquals(articleInfo, null))
			{
				return false;
			}
			bool result = false;
			List<ParamSQL> list = new List<ParamSQL>();
			try
			{
				ParamSQL paramSQL = new ParamSQL();
				// Values are added in the same order as the 18 columns in getSql4AddArticle; keep
				// both lists aligned when adding a field.
				paramSQL.sql = getSql4AddArticle();
				paramSQL.values.Add("F_ARTICLEID", articleInfo.articleId);
				paramSQL.values.Add("F_CARID", articleInfo.carId);
				paramSQL.values.Add("F_ARTICLETYPE", articleInfo.articleType);
				paramSQL.values.Add("F_DRUGTYPE", articleInfo.drugType);
				paramSQL.values.Add("F_DISCRIBE", articleInfo.memo);
				paramSQL.values.Add("F_NUM", articleInfo.number);
				paramSQL.values.Add("F_UNIT", articleInfo.unit);
				paramSQL.values.Add("F_CHECKPOINTID", articleInfo.checkPointId);
				paramSQL.values.Add("F_ADDPERSONNAME", articleInfo.policeName);
				paramSQL.values.Add("F_INPUTPERSON", articleInfo.policeId);
				paramSQL.values.Add("F_INPUTTIME", articleInfo.addTime);
				paramSQL.values.Add("F_OPEPERSON", articleInfo.operateId);
				paramSQL.values.Add("F_OPETIME", articleInfo.operateTime);
				paramSQL.values.Add("F_COLLECTION_TYPE", articleInfo.terminalType);
				paramSQL.values.Add("F_ZDNUMBER", articleInfo.deviceNum);
				paramSQL.values.Add("F_COMPANYID", articleInfo.companyId);
				// New rows start as not uploaded with an empty upload time.
				paramSQL.values.Add("F_ISUPLOAD", "0");
				paramSQL.values.Add("F_UPLOADTIME", "");
				list.Add(paramSQL);
				SQLite.executeTransaction(MyConst.DB_JCZ, null, list);
				result = true;
				try
				{
				// The dated folder is only created when at least one photo path is non-blank.
				if (articleInfo.photo1.Trim() != "" || articleInfo.photo2.Trim() != "" || articleInfo.photo3.Trim() != "" || articleInfo.photo4.Trim() != "")
				{
					// Folder is today's yyyyMMdd; delete and modify rebuild it as "20" plus six
					// characters of the id.
					string text = MyConst.PHOTO_DIR + System.DateTime.Now.ToString("yyyyMMdd") + "\\";
					if (!Directory.Exists(text))
					{
						Directory.CreateDirectory(text);
					}
					// Each existing source file is moved and renamed to {articleId}z1..z4.jpg;
					// photos whose source file is missing are skipped.
					if (File.Exists(articleInfo.photo1))
					{
						File.Move(articleInfo.photo1, text + articleInfo.articleId + "z1.jpg");
					}
					if (File.Exists(articleInfo.photo2))
					{
						File.Move(articleInfo.photo2, text + articleInfo.articleId + "z2.jpg");
					}
					if (File.Exists(articleInfo.photo3))
					{
						File.Move(articleInfo.photo3, text + articleInfo.articleId + "z3.jpg");
					}
					if (File.Exists(articleInfo.photo4))
					{
						File.Move(articleInfo.photo4, text + articleInfo.articleId + "z4.jpg");
					}
				}
				}
				catch (Exception e)
				{
					MyLog.e("Article->addNew()" + e.Message);
				}
				MyLog.v("添加物品信息成功,物品编号:" + articleInfo.articleId);
				return result;
			}
			catch (Exception ex)
			{
				result = false;
				MyLog.e("Article->addNew()" + ex.Message);
				return result;
			}
			finally
			{
				if (!ReferenceEquals(list, null))
				{
					list.Clear();
					list = null;
				}
			}
		}

		/// <summary>
		/// Updates only the editable fields and the operate time, then replaces changed photos;
		/// returns values follow the same rules as addNew.
		/// </summary>
		public static bool modify(ArticleInfo articleInfo)
		{
			if (ReferenceEquals(articleInfo, null))
			{
				return false;
			}
			bool result = false;
			List<ParamSQL> list = new List<ParamSQL>();
			try
			{
				ParamSQL paramSQL = new ParamSQL();
				paramSQL.sql = getSql4UpdateArticle();
				// Order follows the SET list of getSql4UpdateArticle, with the id last for the
				// WHERE placeholder.
				paramSQL.values.Add("F_ARTICLETYPE", articleInfo.articleType);
				paramSQL.values.Add("F_DRUGTYPE", articleInfo.drugType);
				paramSQL.values.Add("F_DISCRIBE", articleInfo.memo);
				paramSQL.values.Add("F_NUM", articleInfo.number);
				paramSQL.values.Add("F_UNIT", articleInfo.unit);
				paramSQL.values.Add("F_OPETIME", articleInfo.operateTime);
				paramSQL.values.Add("F_ARTICLEID", articleInfo.articleId);
				list.Add(paramSQL);
				SQLite.executeTransaction(MyConst.DB_JCZ, null, list);
				result = true;
				try
				{
				if (articleInfo.photo1.Trim() != "" || articleInfo.photo2.Trim() != "" || articleInfo.photo3.Trim() != "" || articleInfo.photo4.Trim() != "")
				{
					// Takes the six characters at index 12 of the id and prefixes "20", so the
					// id's yyMMdd part must start at that index for the folder to match the one
					// addNew created.
					string text = MyConst.PHOTO_DIR + "20" + articleInfo.articleId.Substring(12, 6) + "\\";
					if (!Directory.Exists(text))
					{
						Directory.CreateDirectory(text);
					}
					// A photo whose path already equals its target is unchanged and left alone;
					// otherwise the old target is deleted first because File.Move does not
					// overwrite an existing file.
					if (articleInfo.photo1 != text + articleInfo.articleId + "z1.jpg" && File.Exists(articleInfo.photo1))
					{
						File.Delete(text + articleInfo.articleId + "z1.jpg");
						File.Move(articleInfo.photo1, text + articleInfo.articleId + "z1.jpg");
					}
					if (articleInfo.photo2 != text + articleInfo.articleId + "z2.jpg" && File.Exists(articleInfo.photo2))
					{
						File.Delete(text + articleInfo.articleId + "z2.jpg");
						File.Move(articleInfo.photo2, text + articleInfo.articleId + "z2.jpg");
					}
					if (articleInfo.photo3 != text + articleInfo.articleId + "z3.jpg" && File.Exists(articleInfo.photo3))
					{
						File.Delete(text + articleInfo.articleId + "z3.jpg");
						File.Move(articleInfo.photo3, text + articleInfo.articleId + "z3.jpg");
					}
					if (articleInfo.photo4 != text + articleInfo.articleId + "z4.jpg" && File.Exists(articleInfo.photo4))
					{
						File.Delete(text + articleInfo.articleId + "z4.jpg");
						File.Move(articleInfo.photo4, text + articleInfo.articleId + "z4.jpg");
					}
				}
				}
				catch (Exception e)
				{
					MyLog.e("Article->modify()" + e.Message);
				}
				MyLog.v("修改物品信息成功,物品编号:" + articleInfo.articleId);
				return result;
			}
			catch (Exception ex)
			{
				result = false;
				MyLog.e("Article->modify()" + ex.Message);
				return result;
			}
			finally
			{
				if (!ReferenceEquals(list, null))
				{
					list.Clear();
					list = null;
				}
			}
		}

		/// <summary>
		/// Returns a partly filled ArticleInfo holding only type, drug type, number, unit and memo;
		/// null when no row matches or the read throws.
		/// </summary>
		public static ArticleInfo getDetails(string id)
		{
			ArticleInfo result = null;
			Dictionary<string, string> record = null;
			string tableName = "T_JCZ_CJARTICLE";
			string sql = "SELECT * FROM " + tableName + " WHERE F_ARTICLEID='" + escapeSql(id) + "'";
			try
			{
				record = SQLite.getRecord(MyConst.DB_JCZ, null, sql);
				if (!ReferenceEquals(record, null))
				{
					result = new ArticleInfo
					{
						articleType = record["F_ARTICLETYPE"],
						drugType = record["F_DRUGTYPE"],
						number = record["F_NUM"],
						unit = record["F_UNIT"],
						memo = record["F_DISCRIBE"]
					};
				}
				return result;
			}
			catch (Exception ex)
			{
				result = null;
				MyLog.e("Article->getDetails()" + ex.Message);
				return result;
			}
			finally
			{
				if (!ReferenceEquals(record, null))
				{
					record.Clear();
					record = null;
				}
			}
		}

		/// <summary>
		/// Deletes the row, then its four possible photo files; returns false only when the delete
		/// statement fails.
		/// </summary>
		public static bool delete(string id)
		{
			bool result = false;
			List<string> list = new List<string>(2);
			list.Add("DELETE FROM T_JCZ_CJARTICLE WHERE F_ARTICLEID='" + escapeSql(id) + "'");
			try
			{
				SQLite.executeTransaction(MyConst.DB_JCZ, null, list);
				result = true;
				try
				{
				// Photo paths are rebuilt from the id the same way modify builds its folder.
				string path = MyConst.PHOTO_DIR + "20" + id.Substring(12, 6) + "\\" + id + "z1.jpg";
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				path = MyConst.PHOTO_DIR + "20" + id.Substring(12, 6) + "\\" + id + "z2.jpg";
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				path = MyConst.PHOTO_DIR + "20" + id.Substring(12, 6) + "\\" + id + "z3.jpg";
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				path = MyConst.PHOTO_DIR + "20" + id.Substring(12, 6) + "\\" + id + "z4.jpg";
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				}
				catch (Exception e)
				{
					MyLog.e("Article->delete()" + e.Message);
				}
				MyLog.v("删除物品信息成功,物品编号:" + id);
				return result;
			}
			catch (Exception ex)
			{
				result = false;
				MyLog.e("Article->delete()" + ex.Message);
				return result;
			}
			finally
			{
				list.Clear();
				list = null;
			}
		}

		/// <summary>
		/// Returns the number of rows removed, 0 when the query yields no table, and -1 on error.
		/// startDate and endDate should have the same format as the stored F_INPUTTIME values for
		/// the BETWEEN range to match.
		/// </summary>
		public static int deleteBatch(string carId, string startDate, string endDate)
		{
			int num = -1;
			DataTable dataTable = null;
			List<string> list = new List<string>();
			string sql = "SELECT F_ARTICLEID FROM T_JCZ_CJARTICLE WHERE F_CARID='" + escapeSql(carId) + "' AND F_INPUTTIME BETWEEN '" + escapeSql(startDate) + "' AND '" + escapeSql(endDate) + "'";
			try
			{
				// Ids are read before deleting because the photo paths are derived from them and
				// the rows are gone afterwards.
				dataTable = SQLite.executeQuery(MyConst.DB_JCZ, null, sql);
				if (!ReferenceEquals(dataTable, null))
				{
					string text = "";
					string path = "";
					int count = dataTable.Rows.Count;
					list.Add("DELETE FROM T_JCZ_CJARTICLE WHERE F_CARID='" + escapeSql(carId) + "' AND F_INPUTTIME BETWEEN '" + escapeSql(startDate) + "' AND '" + escapeSql(endDate) + "'");
					// All matching rows go in a single statement; photo files are removed only
					// after it commits.
					SQLite.executeTransaction(MyConst.DB_JCZ, null, list);
					for (int i = 0; i < count; i++)
					{
						text = ((object)dataTable.Rows[i]["F_ARTICLEID"]).ToString().Trim();
						path = MyConst.PHOTO_DIR + "20" + text.Substring(12, 6) + "\\" + text + "z1.jpg";
						if (File.Exists(path))
						{
							File.Delete(path);
						}
						path = MyConst.PHOTO_DIR + "20" + text.Substring(12, 6) + "\\" + text + "z2.jpg";
						if (File.Exists(path))
						{
							File.Delete(path);
						}
						path = MyConst.PHOTO_DIR + "20" + text.Substring(12, 6) + "\\" + text + "z3.jpg";
						if (File.Exists(path))
						{
							File.Delete(path);
						}
						path = MyConst.PHOTO_DIR + "20" + text.Substring(12, 6) + "\\" + text + "z4.jpg";
						if (File.Exists(path))
						{
							File.Delete(path);
						}
					}
					// The count comes from the earlier select, not from the delete.
					num = count;
					MyLog.v("批量删除物品信息成功,共删除" + count + "条");
				}
				else
				{
					num = 0;
					MyLog.v("批量删除物品信息成功,共删除0条");
				}
				return num;
			}
			catch (Exception ex)
			{
				num = -1;
				MyLog.e("Article->deleteBatch()" + ex.Message);
				return num;
			}
			finally
			{
				list.Clear();
				list = null;
				if (!ReferenceEquals(dataTable, null))
				{
					dataTable.Clear();
					dataTable.Dispose();
					dataTable = null;
				}
			}
		}

		/// <summary>
		/// Returns up to maxRownum ids, oldest input time first; null, not an empty list, when
		/// there are no rows or the query fails.
		/// </summary>
		public static List<string> getArticleIdList(int maxRownum)
		{
			List<string> result = null;
			DataTable dataTable = null;
			string sql = "SELECT F_ARTICLEID FROM T_JCZ_CJARTICLE ORDER BY F_INPUTTIME ASC LIMIT " + maxRownum;
			try
			{
				dataTable = SQLite.executeQuery(MyConst.DB_JCZ, null, sql);
				if (!ReferenceEquals(dataTable, null) && dataTable.Rows.Count > 0)
				{
					result = new List<string>(maxRownum);
					int count = dataTable.Rows.Count;
					for (int i = 0; i < count; i++)
					{
						result.Add(((object)dataTable.Rows[i]["F_ARTICLEID"]).ToString().Trim());
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				result = null;
				MyLog.e("Article->getArticleIdList()" + ex.Message);
				return result;
			}
			finally
			{
				if (!ReferenceEquals(dataTable, null))
				{
					dataTable.Clear();
					dataTable.Dispose();
					dataTable = null;
				}
			}
		}

		private static string getSql4AddArticle()
		{
			string result = "";
			StringBuilder stringBuilder = new StringBuilder("INSERT INTO T_JCZ_CJARTICLE(");
			stringBuilder.Append("F_ARTICLEID,");
			stringBuilder.Append("F_CARID,");
			stringBuilder.Append("F_ARTICLETYPE,");
			stringBuilder.Append("F_DRUGTYPE,");
			stringBuilder.Append("F_DISCRIBE,");
			stringBuilder.Append("F_NUM,");
			stringBuilder.Append("F_UNIT,");
			stringBuilder.Append("F_CHECKPOINTID,");
			stringBuilder.Append("F_ADDPERSONNAME,");
			stringBuilder.Append("F_INPUTPERSON,");
			stringBuilder.Append("F_INPUTTIME,");
			stringBuilder.Append("F_OPEPERSON,");
			stringBuilder.Append("F_OPETIME,");
			stringBuilder.Append("F_COLLECTION_TYPE,");
			stringBuilder.Append("F_ZDNUMBER,");
			stringBuilder.Append("F_COMPANYID,");
			stringBuilder.Append("F_ISUPLOAD,");
			stringBuilder.Append("F_UPLOADTIME");
			stringBuilder.Append(") VALUES(");
			// Eighteen placeholders, one per column above; the trailing comma is trimmed, giving
			// "VALUES(?,?,...,?)".
			for (int i = 0; i < 18; i++)
			{
				stringBuilder.Append("?,");
			}
			result = ((object)stringBuilder).ToString().TrimEnd(',') + ")";
			stringBuilder = null;
			return result;
		}

		private static string getSql4UpdateArticle()
		{
			string result = "";
			StringBuilder stringBuilder = new StringBuilder("UPDATE T_JCZ_CJARTICLE SET ");
			stringBuilder.Append("F_ARTICLETYPE=?,");
			stringBuilder.Append("F_DRUGTYPE=?,");
			stringBuilder.Append("F_DISCRIBE=?,");
			stringBuilder.Append("F_NUM=?,");
			stringBuilder.Append("F_UNIT=?,");
			stringBuilder.Append("F_OPETIME=?");
			// Seven placeholders in all; the last binds the article id.
			stringBuilder.Append(" WHERE F_ARTICLEID=?");
			result = ((object)stringBuilder).ToString();
			stringBuilder = null;
			return result;
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. a'b
		/// becomes a''b; null passes through as null.
		/// </summary>
		private static string escapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
