/*
 * Adds a crew member: Frm_Suite_Update's name and phone boxes and checks, with no suiteId loaded,
 * saving a new T_SuiteInfo row whose F_PersonId follows the highest number (0001, 0002, ...).
 * isAdd tells the list that a row was added; the form stays open for the next one.
 */
using System;

namespace VALTATRA.Main.Forms.Suite
{
	public class Frm_Suite_Add : Frm_Suite_Update
	{
		public bool isAdd;

		public Frm_Suite_Add()
		{
			this.Text = "随车人员添加";
		}

		protected override void updateInfo()
		{
			string db = VALTATRA.Public.PublicVar._AppPath + "\\database\\Config.db3";
			try
			{
				string id = DBHelper.SQLite.executeScalar(db, "SELECT IFNULL(MAX(CAST(F_PersonId AS INTEGER)), 0) + 1 FROM T_SuiteInfo").PadLeft(4, '0');

				global::DBHelper.ParamSQL insert = new global::DBHelper.ParamSQL();
				insert.sql = "INSERT INTO T_SuiteInfo(F_PersonId,F_Name,F_TEL) VALUES(@id,@name,@tel)";
				insert.values.Add("@id", id);
				insert.values.Add("@name", this.textBox_Name.Text.Trim());
				insert.values.Add("@tel", this.textBox_Tel.Text.Trim());
				if (DBHelper.SQLite.executeNonQuery(db, null, insert) > 0)
				{
					VALTATRA.Public.MsgBox.info("随车人员信息添加成功.");
					isAdd = true;
					this.textBox_Name.Text = "";
					this.textBox_Tel.Text = "";
					this.textBox_Name.Focus();
				}
				else
				{
					VALTATRA.Public.MsgBox.info("随车人员信息添加失败.");
				}
			}
			catch (Exception ex)
			{
				VALTATRA.Public.MsgBox.error(ex.Message);
			}
		}
	}
}
