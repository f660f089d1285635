/*
 * Passenger registration, orders, routes and crew through VALTATRA's own forms, on the
 * test folder's copy of the data. Message boxes are answered by a timer that records their text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using VALTATRA.Main.BLL;
using VALTATRA.Main.Forms.Order;
using VALTATRA.Main.Forms.Person;
using VALTATRA.Main.Forms.Route;
using VALTATRA.Main.Forms.Suite;
using VALTATRA.Main.Model;
using VALTATRA.Public;
using SQLite = global::DBHelper.SQLite;

namespace VALTATRA.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so the constructor below resets the shared
    /// PublicVar settings before every test.
    /// </summary>
    public class RegistrationTests
    {
        /// <summary>
        /// These are the paths of the configuration and passenger databases, which the tests query
        /// and change directly with SQL.
        /// </summary>
        private readonly string configDb, passengerDb;

        public RegistrationTests()
        {
            // PublicVar holds process-wide settings that the forms read. _CarMaxNum "3" is the
            // capacity shown in the passenger count label.
            PublicVar._AppPath = global::Utils.Files.getAppDir();
            PublicVar._CompanyNum = "1303021100001";
            PublicVar._StationNum = "130302";
            PublicVar._CarMaxNum = "3";
            configDb = PublicVar._AppPath + "\\database\\Config.db3";
            passengerDb = PublicVar._AppPath + "\\database\\Passenger.db3";
        }

        // Runs the action, answering each message box with the given result; returns their texts.
        private static List<string> Answer(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and a message box's modal loop keeps
            // dispatching those ticks, so boxes raised during action are answered while action is
            // blocked in them.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Each tick answers at most one box, the first MessageBoxForm found; a second box
                // is handled on a later tick, 50 ms on.
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The text is read from the box's private msgbox_text field, and texts are
                        // collected in the order the boxes appeared.
                        texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        // Setting DialogResult ends the box's modal loop and returns answer to the
                        // code that showed the box.
                        f.DialogResult = answer;
                        break;
                    }
                }
            };
            timer.Start();
            // The timer is disposed even if action throws, so no box shown after action returns
            // gets an answer.
            try { action(); }
            finally { timer.Dispose(); }
            return texts;
        }

        private static object Get(object o, string name)
        {
            // GetField doesn't return private fields declared on base classes, so each type up the
            // chain is asked in turn, and the most derived declaration wins.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
            // This throws when no class in the chain declares the field.
            throw new MissingFieldException(name);
        }

        private static void Set(object o, string name, object value)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                // This walks the chain the same way as Get and writes the value to the first
                // declaration found.
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) { f.SetValue(o, value); return; }
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// The named field must hold a Control, and its Text is set as if it were typed.
        /// </summary>
        private static void Text(object o, string control, string text)
        {
            ((Control)Get(o, control)).Text = text;
        }

        private static List<string> Call(object o, string method, DialogResult answer = DialogResult.OK)
        {
            MethodInfo m = null;
            // DeclaredOnly limits each lookup to one class, so the loop stops at the most derived
            // class that declares the method, private methods of base forms included.
            for (Type t = o.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            // If no class declares the method, m stays null and this line throws.
            ParameterInfo[] ps = m.GetParameters();
            // Arguments follow the method's parameter count: none get nothing, one gets the boxed
            // int 0, and two get null and EventArgs.Empty as an event handler's sender and args.
            object[] args = ps.Length == 0 ? new object[0] : ps.Length == 1 ? new object[] { 0 } : new object[] { null, EventArgs.Empty };
            // The call runs under Answer, so its message boxes are answered with answer, and their
            // texts are returned; the list is empty when no box appeared.
            return Answer(answer, delegate { m.Invoke(o, args); });
        }

        private static void Show(Form f)
        {
            // Showing runs the form's load code, which may raise a box, and any such box is
            // dismissed with OK.
            Answer(DialogResult.OK, f.Show);
        }

        private static string Scalar(string db, string sql)
        {
            // The value comes back as text, and the crew test relies on an empty string when no
            // row matches.
            return SQLite.executeScalar(db, sql);
        }

        // A new trip 北京 -> 青岛 with its two endpoint stops, as the order form saves it.
        private static string NewOrder()
        {
            OrderInfo o = new OrderInfo();
            // The id is derived from the company number set in the constructor.
            o.OrderId = Order.getNewOrderId(PublicVar._CompanyNum);
            o.Order_Start_ID = "110000001"; o.Order_Start_Name = "北京"; o.Order_Start_PY = "BJ"; o.Order_Start_Time = "0830";
            // RunTimeLen is written as three-digit hours, a dot and two-digit minutes, so 005.00
            // is five hours.
            o.Order_End_ID = "370200001"; o.Order_End_Name = "青岛"; o.Order_End_PY = "QD"; o.RunTimeLen = "005.00"; o.IsUpload = "0";
            Order.InsertOrder(o);
            return o.OrderId;
        }

        private static void Trip(string orderId)
        {
            // The passenger forms read these static fields. The start and end ids match NewOrder's
            // endpoints, and the date is today.
            PersonPublic.OrderId = orderId;
            PersonPublic.StartDate = DateTime.Now.ToString("yyyy-MM-dd");
            PersonPublic.StartTime = "08:30";
            PersonPublic.PersonName = "WangWu";
            PersonPublic.PersonTel = "13812340001";
            PersonPublic.StartStation = "110000001";
            PersonPublic.DestStation = "370200001";
            PersonPublic.DestTimeSpan = "005.00";
        }

        [Fact]
        public void RegisterPassengers_ShowsStopsOfTheOrderAndTheCount()
        {
            string id = NewOrder();
            Trip(id);
            using (Frm_Person_Station f = new Frm_Person_Station())
            {
                Show(f);
                Assert.Equal("北京", ((Label)Get(f, "lbl_Start")).Text);
                Assert.Equal("青岛", ((Label)Get(f, "lbl_End")).Text);
                // The new order has only its two endpoint stops, one control each.
                Assert.Equal(2, ((Panel)Get(f, "Pnl_Start")).Controls.Count);
                // The capacity of 3 comes from _CarMaxNum, and no passenger is registered on the
                // new order yet.
                Assert.Equal("车辆额定载客人数[3],已登记乘客[0]名", ((Label)Get(f, "lbl_Msg")).Text);
                f.Close();
            }
        }

        [Fact]
        public void ReaderPower_F4SwitchesLmd1OffAndOn()
        {
            // The power state goes to a temp file named by DEVICE_POWER_FILE. The previous value
            // of that variable is kept and put back at the end.
            string power = Path.GetTempFileName(), setting = Environment.GetEnvironmentVariable("DEVICE_POWER_FILE");
            Environment.SetEnvironmentVariable("DEVICE_POWER_FILE", power);
            Trip(NewOrder());
            using (Frm_Person_Station f = new Frm_Person_Station())
            {
                Show(f);
                // Opening the form switches the reader on, which is written as 1.
                Assert.Equal("1", File.ReadAllText(power).Trim());
                // Each call to the handler toggles the power: the first writes 0 and shows the
                // label text, and the next writes 1 again.
                Call(f, "Btn_ClosePower_Click");
                Assert.Equal("0", File.ReadAllText(power).Trim());
                Assert.Equal("读卡器电源已关闭!", ((Label)Get(f, "lbl_ReadIDCard")).Text);
                Call(f, "Btn_ClosePower_Click");
                Assert.Equal("1", File.ReadAllText(power).Trim());
                f.Close();
            }
            Environment.SetEnvironmentVariable("DEVICE_POWER_FILE", setting);
            File.Delete(power);
        }

        private static Frm_Person_Info CardForm(string cardId)
        {
            // The IdCard fields are filled as a card read would fill them, so the form can be
            // saved without a reader; only the card number varies.
            Frm_Person_Info f = new Frm_Person_Info();
            f.IdCard.name = "张三"; f.IdCard.sex = "男"; f.IdCard.sexCode = "1"; f.IdCard.nation = "汉"; f.IdCard.nationCode = "01";
            f.IdCard.birthday = "19900307"; f.IdCard.id = cardId; f.IdCard.address = "北京市东城区"; f.IdCard.dept = "东城分局";
            f.IdCard.startDate = "20100101"; f.IdCard.endDate = "20300101";
            return f;
        }

        [Fact]
        public void ReadCard_SaveRegistersOnceEvenWithoutPhoto_AndKeepsPhotoAfterCancelledRead()
        {
            // Any photo file at that root path is removed, so this first save runs without a
            // photo.
            File.Delete("\\zp.jpg");
            Trip(NewOrder());
            using (Frm_Person_Info f = CardForm("110101199003071233"))
            {
                Show(f);
                // A first save raises no message box and marks the form as saved.
                Assert.Empty(Call(f, "N_Save_Click"));
                Assert.True(f.IsSave);
            }
            // The order id and card number find the row just saved, and its id must also be the
            // one stored in PersonKey.xml.
            string personId = Scalar(passengerDb, "SELECT F_Id FROM T_Person WHERE F_ORDER_ID='" + PersonPublic.OrderId + "' AND F_CARDID='110101199003071233'");
            Assert.Equal(personId, global::Utils.Xml.getAttribute(PublicVar._AppPath + "\\config\\PersonKey.xml", "personid", "person", "id"));
            using (Frm_Person_Info f = CardForm("110101199003071233"))
            {
                Show(f);
                // The same card on the same order is refused with one box, and IsSave stays false.
                Assert.Equal(new[] { "该乘客已经在本班次中登记,不能重复登记" }, Call(f, "N_Save_Click"));
                Assert.False(f.IsSave);
                f.Close();
            }
            // A card read as F1 does, its form cancelled, then read again and saved: the passenger
            // keeps the card's photo.
            string card = Path.GetTempFileName(), setting = Environment.GetEnvironmentVariable("READER_CARD");
            // These are the card lines for a second passenger, in the order name, sex code, nation
            // code, birth date, address, number, authority, start and end.
            File.WriteAllText(card, "李四\n1\n01\n19850505\n北京市西城区\n110102198505050011\n西城分局\n20100101\n20300101\n");
            Environment.SetEnvironmentVariable("READER_CARD", card);
            using (Frm_Person_Station f = new Frm_Person_Station())
            {
                Show(f);
                foreach (string button in new[] { "N_Cancel_Click", "N_Save_Click" })
                {
                    // The Call below stays blocked while readThread has the info form open, so the
                    // button press comes from a timer. The timer finds that form, stops itself and
                    // clicks through Call.
                    Timer press = new Timer();
                    press.Interval = 50;
                    press.Tick += delegate { foreach (Form o in Application.OpenForms) if (o is Frm_Person_Info) { press.Stop(); Call(o, button); break; } };
                    press.Start();
                    // The first pass cancels the form; the second reads the card again and saves,
                    // and the saved person must still have a photo.
                    Call(f, "readThread");
                    press.Dispose();
                }
                f.Close();
            }
            Environment.SetEnvironmentVariable("READER_CARD", setting);
            File.Delete(card);
            string photo = Scalar(passengerDb, "SELECT F_PHOTOPATH FROM T_Person WHERE F_ORDER_ID='" + PersonPublic.OrderId + "' AND F_CARDID='110102198505050011'");
            // F_PHOTOPATH is appended to photo/person with its backslashes turned into slashes,
            // and the file it names must not be empty.
            Assert.NotEqual(0, new FileInfo(PublicVar._AppPath + "/photo/person" + photo.Replace('\\', '/')).Length);
        }

        [Fact]
        public void ManualEntry_ChecksIdAndSavesParsedPersonWithPhoto()
        {
            string setting = Environment.GetEnvironmentVariable("CAMERA_PICTURE");
            // CAMERA_PICTURE names the picture the camera capture returns, and the previous
            // setting is restored at the end.
            Environment.SetEnvironmentVariable("CAMERA_PICTURE", PublicVar._AppPath + "/image/nophoto.png");
            Trip(NewOrder());
            using (Frm_PersonAdd f = new Frm_PersonAdd())
            {
                Show(f);
                Text(f, "txt_CardId", "1301");
                Text(f, "txt_Name", "SunQi");
                // A four-digit card number is refused with one box before any save.
                Assert.Equal(new[] { "身份证号格式不正确!" }, Call(f, "menuManage_Click"));
                Text(f, "txt_CardId", "370102199512120026");
                Call(f, "personCamera");
                Assert.NotEqual("", (string)Get(f, "personPhoto"));
                // With the variable cleared, the second capture is cancelled, and the photo from
                // the first capture is kept.
                Environment.SetEnvironmentVariable("CAMERA_PICTURE", null);
                Call(f, "personCamera"); // taken again, then cancelled
                Assert.NotEqual("", (string)Get(f, "personPhoto"));
                Call(f, "menuManage_Click");
                // The save runs on a worker thread that reports back through Invoke and ends by
                // enabling the menu again.
                MenuItem save = (MenuItem)Get(f, "menuManage");
                // This polls up to 200 times at 50 ms, about 10 seconds. DoEvents lets the
                // worker's Invoke calls run on this thread, and Enabled turning true marks the end
                // of the save.
                for (int i = 0; i < 200 && !save.Enabled; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                Assert.True(f.IsSave);
                // A save that the database refuses is reported as failed, and the menus come back.
                SQLite.executeNonQuery(passengerDb, "CREATE TRIGGER refuse BEFORE INSERT ON T_Person BEGIN SELECT RAISE(ABORT, 'disk full'); END");
                // The trigger aborts every insert into T_Person, so the next save fails inside the
                // database. It is dropped in the finally so later inserts go through.
                try
                {
                    Text(f, "txt_CardId", "370102199512120042");
                    Text(f, "txt_Name", "ZhouBa");
                    Call(f, "menuManage_Click");
                    for (int i = 0; i < 200 && !save.Enabled; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    // After the refused save the menu is enabled again, and the check below finds
                    // no row for the refused name.
                    Assert.True(save.Enabled);
                }
                finally { SQLite.executeNonQuery(passengerDb, "DROP TRIGGER refuse"); }
                f.Close();
            }
            // The new order holds only the first manual entry's row, because the second save was
            // refused.
            Dictionary<string, string> row = SQLite.getSingleRecord(passengerDb, "SELECT * FROM T_Person WHERE F_ORDER_ID='" + PersonPublic.OrderId + "'");
            Assert.Equal("SunQi", row["F_NAME"]);
            // These fields come from the card number 370102199512120026: the first six digits,
            // 370102, give the region; digits 7 to 14, 19951212, give the birth date; and the even
            // 17th digit, 2, gives sex code 2.
            Assert.Equal("2", row["F_SEX"]);
            Assert.Equal("19951212", row["F_BIRTHDAY"]);
            Assert.Equal("370102", row["F_REGION"]);
            Assert.True(File.Exists(PublicVar._AppPath + "/photo/person" + row["F_PHOTOPATH"].Replace('\\', '/')));
            Assert.Equal("0", Scalar(passengerDb, "SELECT COUNT(0) FROM T_Person WHERE F_NAME='ZhouBa'"));
            Environment.SetEnvironmentVariable("CAMERA_PICTURE", setting);
        }

        [Fact]
        public void Orders_AddEditDetailAndDeleteRefusedWhileStopsRemain()
        {
            string id;
            using (Frm_Order_Add f = new Frm_Order_Add())
            {
                Show(f);
                // Saving without a start station shows one box and saves nothing.
                Assert.Equal(new[] { "请选择始发站!" }, Call(f, "N_Save_Click"));
                // The hidden ids and spellings are set as the station picker would set them, and
                // the visible names are typed in.
                Set(f, "gOrderStartId", "110000001"); Set(f, "gOrderStartNamePy", "BJ"); Text(f, "txt_OrderStartName", "北京");
                Set(f, "gOrderEndId", "130600001"); Set(f, "gOrderEndNamePy", "BD"); Text(f, "txt_OrderEndName", "保定");
                Assert.Equal(new[] { "班次设置成功。" }, Call(f, "N_Save_Click"));
                // After saving, the form keeps the new order's id in gOrderId.
                id = (string)Get(f, "gOrderId");
                f.Close();
            }
            // Saving the order writes one route row for each endpoint, two in all.
            Assert.Equal("2", Scalar(configDb, "SELECT COUNT(0) FROM T_RouteInfo WHERE F_OrderId='" + id + "'"));
            using (Frm_Order_Edit f = new Frm_Order_Edit())
            {
                // The order id is given before Show, so the form loads that order.
                f.gOrderID = id;
                Show(f);
                Assert.Equal("保定", ((TextBox)Get(f, "txt_OrderEndName")).Text);
                Set(f, "gOrderEndId", "370100001"); Set(f, "gOrderEndNamePy", "JN"); Text(f, "txt_OrderEndName", "济南");
                ((NumericUpDown)Get(f, "UpDown_H")).Value = 4;
                // Only the end station and the hours change, with hours set to 4, and the stored
                // run time then reads 004.30.
                Call(f, "N_Save_Click");
                f.Close();
            }
            Assert.Equal("济南", Order.GetOrder(id).Order_End_Name);
            // The row with F_RouteType 2 carries the run time that the edit rewrote.
            Assert.Equal("004.30", Scalar(configDb, "SELECT F_RunTimeLen FROM T_RouteInfo WHERE F_OrderId='" + id + "' AND F_RouteType='2'"));
            using (Frm_Order_Detail f = new Frm_Order_Detail())
            {
                f.gOrderID = id;
                Show(f);
                Assert.Equal("北京", ((TextBox)Get(f, "txt_OrderStartName")).Text);
                // The detail form's second menu item is disabled.
                Assert.False(f.Menu.MenuItems[1].Enabled);
                f.Close();
            }
            RouteInfo stop = new RouteInfo();
            // A stop with the next route number is inserted directly, so the order now has a stop
            // besides its endpoints.
            stop.OrderId = id; stop.RouteNum = TRoute.GetRouteNum(id); stop.RouteId = "130600001"; stop.RouteName = "保定";
            stop.RouteName_PY = "BD"; stop.RunTimeLen = "002.00"; stop.RouteType = "1"; stop.IsUpload = "0";
            TRoute.InsertRoute(stop);
            using (Frm_Order_List f = new Frm_Order_List())
            {
                Show(f);
                // Other tests' orders may sort first: select this order's row.
                DataGrid grid = (DataGrid)Get(f, "dataGridTradeList");
                // grid[row, 0] is the order id column, and the loop walks down the rows until one
                // matches this order's id.
                int row = 0;
                while (grid[row, 0].ToString().Trim() != id) row++;
                grid.CurrentRowIndex = row;
                // The confirmation is answered Yes, but the delete is refused with a box while the
                // stop remains, and the order is still there.
                Assert.Contains("该班次下有途经站点信息，请先删除途经站点然后再删除该班次。", Call(f, "menuItem6_Click", DialogResult.Yes));
                Assert.NotNull(Order.GetOrder(id));
                // Removing the stop by its id lets the same delete succeed.
                TRoute.DeleteRoute(Scalar(configDb, "SELECT F_Id FROM T_RouteInfo WHERE F_OrderId='" + id + "' AND F_RouteType='1'"), id);
                Assert.Contains("班次删除成功。", Call(f, "menuItem6_Click", DialogResult.Yes));
                f.Close();
            }
            Assert.Null(Order.GetOrder(id));
            // Deleting the order also removed its endpoint route rows.
            Assert.Equal("0", Scalar(configDb, "SELECT COUNT(0) FROM T_RouteInfo WHERE F_OrderId='" + id + "'"));
        }

        [Fact]
        public void Routes_AddRefusesTwiceEditDetailDelete()
        {
            string id = NewOrder();
            using (Frm_Route_Add f = new Frm_Route_Add())
            {
                Show(f);
                ((ComboBox)Get(f, "Cb_Order")).SelectedValue = id;
                // The order is first chosen by value in the combo box; without a chosen station,
                // the add is refused.
                Assert.Equal(new[] { "请先选择途经站点!" }, Call(f, "menuItem2_Click"));
                Set(f, "gRouteId", "370100001"); Set(f, "gRouteName_PY", "JN"); Text(f, "txt_RouteName", "济南");
                Assert.Equal(new[] { "途经站点添加成功。" }, Call(f, "menuItem2_Click"));
                // The station fields still hold the same id, so the second add is the same station
                // on the same order and is refused.
                Text(f, "txt_RouteName", "济南");
                Assert.Equal(new[] { "该站点已经在该班次下添加。" }, Call(f, "menuItem2_Click"));
                f.Close();
            }
            string stopId = Scalar(configDb, "SELECT F_Id FROM T_RouteInfo WHERE F_OrderId='" + id + "' AND F_RouteType='1'");
            // The first added stop is numbered 002, zero-padded to three digits.
            Assert.Equal("002", Scalar(configDb, "SELECT F_RouteNum FROM T_RouteInfo WHERE F_Id=" + stopId));
            using (Frm_Route_Edit f = new Frm_Route_Edit())
            {
                f.gID = stopId;
                Show(f);
                ((NumericUpDown)Get(f, "numericUpDownSaveDay")).Value = 3;
                // The control value 3 is saved as a run time of 003.30, as checked below.
                Assert.Equal(new[] { "途经站点信息修改成功。" }, Call(f, "menuItem2_Click"));
                f.Close();
            }
            Assert.Equal("003.30", TRoute.GetRoute(stopId).RunTimeLen);
            using (Frm_Route_Detail f = new Frm_Route_Detail())
            {
                f.gID = stopId;
                Show(f);
                Assert.Equal("济南", ((TextBox)Get(f, "txt_RouteName")).Text);
                Assert.False(f.Menu.MenuItems[1].Enabled);
                f.Close();
            }
            // A new station saved, then the run time changed and saved again.
            using (Frm_Route_Edit f = new Frm_Route_Edit())
            {
                f.gID = stopId;
                Show(f);
                Set(f, "gRouteId", "130600001"); Set(f, "gRouteName_PY", "BD"); Text(f, "txt_RouteName", "保定");
                Assert.Equal(new[] { "途经站点信息修改成功。" }, Call(f, "menuItem2_Click"));
                ((NumericUpDown)Get(f, "numericUpDownSaveDay")).Value = 4;
                // A changed station and then a changed value are both accepted in one open form,
                // each with one success box, and the value 4 is saved as 004.30.
                Assert.Equal(new[] { "途经站点信息修改成功。" }, Call(f, "menuItem2_Click"));
                f.Close();
            }
            Assert.Equal("004.30", TRoute.GetRoute(stopId).RunTimeLen);
            using (Frm_Route_List f = new Frm_Route_List())
            {
                Show(f);
                ((ComboBox)Get(f, "Cb_Order")).SelectedValue = id;
                // With the order selected, the list shows its stops, and the delete, answered Yes,
                // removes the stop added above.
                Assert.Contains("途经站点删除成功。", Call(f, "menuItem6_Click", DialogResult.Yes));
                f.Close();
            }
            Assert.Null(TRoute.GetRoute(stopId));
        }

        [Fact]
        public void Crew_AddQueryEditDelete()
        {
            // Ticks modulo 100000000 gives a name that rows left by earlier runs are unlikely to
            // share.
            string name = "C" + DateTime.Now.Ticks % 100000000;
            using (Frm_Suite_Add f = new Frm_Suite_Add())
            {
                Show(f);
                Text(f, "textBox_Name", name);
                // A phone number containing letters is refused with one box.
                Text(f, "textBox_Tel", "138abc");
                Assert.Equal(new[] { "随车人员联系电话只允许输入数字." }, Call(f, "menu_OK_Click"));
                Text(f, "textBox_Tel", "13812340001");
                Call(f, "menu_OK_Click");
                Assert.True(f.isAdd);
                f.Close();
            }
            string id = Scalar(configDb, "SELECT F_PersonId FROM T_SuiteInfo WHERE F_Name='" + name + "'");
            // Exactly one crew row has the new id.
            Assert.Equal("1", Scalar(configDb, "SELECT COUNT(0) FROM T_SuiteInfo WHERE F_PersonId='" + id + "'"));
            string filter;
            using (Frm_Suite_Query f = new Frm_Suite_Query())
            {
                Show(f);
                Text(f, "textBox_Name", name);
                Call(f, "menu_Query_Click");
                // The query form builds a filter clause starting with " WHERE", which is handed to
                // the list form below.
                filter = f.filter;
            }
            Assert.StartsWith(" WHERE", filter);
            using (Frm_Suite_Update f = new Frm_Suite_Update())
            {
                // suiteId is set before Show, so the form loads that crew member.
                f.suiteId = id;
                Show(f);
                Text(f, "textBox_Tel", "13900000009");
                Call(f, "menu_OK_Click");
                Assert.True(f.isUpdate);
                f.Close();
            }
            Assert.Equal("13900000009", Scalar(configDb, "SELECT F_TEL FROM T_SuiteInfo WHERE F_PersonId='" + id + "'"));
            using (Frm_Suite_List f = new Frm_Suite_List())
            {
                Show(f);
                // The filter from the query form narrows the list to the new member, so the count
                // reads 1.
                Set(f, "filter", filter);
                Call(f, "bindList");
                Assert.Equal("共 1 条随车人员记录", ((Label)Get(f, "lbl_SuiteCount")).Text);
                // The delete confirmation is answered Yes, and IsChange is set.
                Call(f, "deleteInfo", DialogResult.Yes);
                Assert.True(f.IsChange);
                f.Close();
            }
            // With the row gone, Scalar returns an empty string.
            Assert.Equal("", Scalar(configDb, "SELECT F_PersonId FROM T_SuiteInfo WHERE F_PersonId='" + id + "'"));
        }
    }
}
