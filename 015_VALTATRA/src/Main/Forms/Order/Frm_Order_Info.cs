/*
 * Edits a bus route schedule. On load, a schedule Id set by the caller (edit, detail) fills the
 * station fields, departure time and trip duration from the stored record; without one (add) a new
 * Id is taken from the business layer.
 * The two "..." buttons open a station dialog and copy its Id, short spelling and name into
 * private fields and read-only text boxes. Save checks both station names, packs everything into a
 * new record marked not uploaded, and then updates or inserts it. The private fields are the state
 * shared by loading, picking and saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALTATRA.Main.BLL;
using VALTATRA.Main.Forms.SystemSet;
using VALTATRA.Main.Model;
using VALTATRA.Public;
using Utils;
namespace VALTATRA.Main.Forms.Order
{
    public class Frm_Order_Info : Form
    {
        #region { 变量定义 }

        /// <summary>
        /// The Id and short-spelling fields are never shown on screen. Save calls Trim on them, so
        /// they must be set whenever the matching name box has text, which only LoadOrderInfo or a
        /// station pick can do.
        /// </summary>
        private string gOrderStartId; //始发站Id
        private string gOrderStartNamePy; //始发站简拼

        private string gOrderEndId; //终点站Id
        private string gOrderEndNamePy; //终点站简拼

        /// <summary>
        /// Save calls Trim on this with no null check, so a null Id makes save throw; the catch
        /// then reports "班次设置失败".
        /// </summary>
        private string gOrderId; //班次Id

        /// <summary>
        /// 修改、详情时由班次列表设置班次Id;添加时为空,加载时生成新Id
        /// </summary>
        public string gOrderID { set { gOrderId = value; } }
        #endregion

        #region { 控件定义 }
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private DateTimePicker Dtp_StartTime;
        private NumericUpDown UpDown_M;
        private NumericUpDown UpDown_H;
        private Label label7;
        private Button Btn_OrderEnd;
        private Button Btn_OrderStart;
        private Label label6;
        private Label label5;
        private TextBox txt_OrderStartName;
        private TextBox txt_OrderEndName;
        private Label label4;
        private Label label3;
        private Label label2;
        private MenuItem N_Close;
        private MenuItem N_Save;
        #endregion

        #region { 构造函数 }
        public Frm_Order_Info()
        {
            InitializeComponent();
            this.Load += new EventHandler(this.Frm_Order_Info_Load);
        }

        private void Frm_Order_Info_Load(object sender, EventArgs e)
        {
            //判断是否获取到班次Id
            if ((gOrderId != null)&&(gOrderId.Trim()!=""))
            {
                LoadOrderInfo(); //加载班次信息
            }
            else
            {
                gOrderId = BLL.Order.getNewOrderId(PublicVar._CompanyNum); //获取班次Id
            }
        }
        #endregion

        #region { 加载班次信息 }
        private void LoadOrderInfo()
        {
            try
            {
                // Order_Start_Time is read as four digits: "0830" becomes "08:30" and is parsed as
                // today at 08:30. RunTimeLen is split at its dot: "001.30" gives 1 hour and 30
                // minutes.
                OrderInfo model = BLL.Order.GetOrder(gOrderId); //获取对应班次

                //判断班次对象是否为空
                if (model != null)
                {
                    gOrderStartId = model.Order_Start_ID.Trim(); //设置始发站Id
                    this.txt_OrderStartName.Text = model.Order_Start_Name.Trim(); ; //设置始发站
                    gOrderStartNamePy = model.Order_Start_PY.Trim(); //设置始发站简拼
                    gOrderEndId = model.Order_End_ID.Trim(); //终点站Id
                    this.txt_OrderEndName.Text = model.Order_End_Name.Trim(); //终点站
                    gOrderEndNamePy = model.Order_End_PY.Trim(); //设置结束站简拼

                    //设置发车时间
                    this.Dtp_StartTime.Value =
                        System.DateTime.Parse(model.Order_Start_Time.Substring(0, 2) + ":" +
                                       model.Order_Start_Time.Substring(2, 2));

                    this.UpDown_H.Value =
                        int.Parse(Utils.Text.getBeforeStr(
                            model.RunTimeLen.Trim(), ".")); //设置运行时长(小时数)
                    this.UpDown_M.Value =
                        int.Parse(Utils.Text.getBehindStr(
                            model.RunTimeLen.Trim(), ".")); //设置运行时长(分钟数)
                }

            }
            catch (Exception ex)
            {
                // Any exception stops loading partway, and fields already filled keep their new
                // values.
                MsgBox.error("获取班次详情失败:" + ex.Message);
            }
        }

        #endregion



        #region { 选择终点站 }

        /// <summary>
        /// 选择终点站
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_OrderEnd_Click(object sender, EventArgs e)
        {
            Frm_Station frmStationQuery = new Frm_Station(); //初始化站点信息查询窗体

            try
            {
                // ShowDialog blocks until the station form closes. Its three values are then
                // copied whatever way it was closed, so they always replace the current end
                // station.
                frmStationQuery.ShowDialog(); //显示窗体

                this.gOrderEndId = frmStationQuery.gStationID; //获取站点Id
                this.gOrderEndNamePy = frmStationQuery.gStationNamePy; //获取站点简拼
                this.txt_OrderEndName.Text = frmStationQuery.gStationName; //获取站点名称

            }
            finally
            {
                frmStationQuery.Dispose();
                frmStationQuery = null; //释放引用
            }
        }
        #endregion

        #region { 选择始发站 }

        /// <summary>
        /// 选择始发站
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_OrderStart_Click(object sender, EventArgs e)
        {
            Frm_Station frmStationQuery = new Frm_Station(); //初始化站点信息查询窗体

            try
            {
                // This mirrors the end-station picker, but writes to the start-station fields.
                frmStationQuery.ShowDialog(); //显示窗体

                this.gOrderStartId = frmStationQuery.gStationID; //获取站点Id
                this.gOrderStartNamePy = frmStationQuery.gStationNamePy; //获取站点简拼
                this.txt_OrderStartName.Text = frmStationQuery.gStationName; //获取站点名称

            }
            finally
            {
                frmStationQuery.Dispose();
                frmStationQuery = null; //释放引用
            }
        }
        #endregion

        #region { F1 返回 }
        private void N_Close_Click(object sender, EventArgs e)
        {
            Close(); //关闭窗体
        }
        #endregion

        #region{ F2 保存 }
        private void N_Save_Click(object sender, EventArgs e)
        {
            //判空操作
            if (this.txt_OrderStartName.Text.Trim() == "") //判断始发站
            {
                MsgBox.info("请选择始发站!");
                return;
            }

            if (this.txt_OrderEndName.Text.Trim() == "") //判断终点站
            {
                MsgBox.info("请选择终点站!");
                return;
            }

            //实例化班次信息
            OrderInfo model = new OrderInfo();

            try
            {
                model.OrderId = gOrderId.Trim(); //获取班次标识

                // The picker text is in "HH:mm" format, so "08:30" is stored as "0830", the
                // four-digit form LoadOrderInfo parses.
                model.Order_Start_Time = this.Dtp_StartTime.Text.Trim().Replace(":", ""); //获取发车时间
                model.Order_Start_PY = gOrderStartNamePy.Trim(); //获取始发站缩拼
                model.Order_Start_Name = this.txt_OrderStartName.Text.Trim(); //获取始发站名称
                model.Order_Start_ID = gOrderStartId.Trim(); //获取始发站ID

                model.Order_End_PY = gOrderEndNamePy.Trim(); //获取终点站缩拼
                model.Order_End_Name = this.txt_OrderEndName.Text.Trim(); //获取终点站名称
                model.Order_End_ID = gOrderEndId.Trim(); //获取终点站ID

                // The hour and minute values go through AddZero with widths 3 and 2 and are joined
                // by a dot, the separator LoadOrderInfo splits on.
                model.RunTimeLen = BLL.Order.AddZero(this.UpDown_H.Value.ToString().Trim(), 3) + "." +
                                   BLL.Order.AddZero(this.UpDown_M.Value.ToString().Trim(), 2); //获取运行时长

                // Every save resets the upload flag to "0" and clears the upload time, so an
                // edited schedule is marked for upload again.
                model.IsUpload = "0"; //是否已上传
                model.UploadTime = ""; //上传时间


                //判断是插入操作还是更新操作
                if (BLL.Order.GetOrder(gOrderId) != null)
                {
                    // An existing row decides between update and insert. The model carries gOrderId in
                    // both cases.
                    BLL.Order.UpdateOrder(model);
                }
                else
                {
                    BLL.Order.InsertOrder(model);
                }

                MsgBox.info("班次设置成功。");
            }
            catch (Exception ex)
            {

                // On failure the form stays open with its values, so the user can save again.
                MsgBox.error("班次设置失败:" + ex.Message);
            }
        }
        #endregion

        #region Windows Form 设计器生成的代码

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components here, so it stays null and this branch
            // is skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// UpDown_M runs from 0 to 60 and UpDown_H has the default upper limit. Both are read-only,
        /// so values change only through the arrows, and they cannot hold text that the parsing
        /// would reject.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.N_Close = new MenuItem();
            this.N_Save = new MenuItem();
            this.Dtp_StartTime = new DateTimePicker();
            this.UpDown_M = new NumericUpDown();
            this.UpDown_H = new NumericUpDown();
            this.label7 = new Label();
            this.Btn_OrderEnd = new Button();
            this.Btn_OrderStart = new Button();
            this.label6 = new Label();
            this.label5 = new Label();
            this.txt_OrderStartName = new TextBox();
            this.txt_OrderEndName = new TextBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.N_Close);
            this.mainMenu1.MenuItems.Add(this.N_Save);
            // 
            // N_Close
            // 
            this.N_Close.Text = "F1 返回";
            this.N_Close.Click += new EventHandler(this.N_Close_Click);
            // 
            // N_Save
            // 
            this.N_Save.Text = "F2 保存";
            this.N_Save.Click += new EventHandler(this.N_Save_Click);
            // 
            // Dtp_StartTime
            // 
            this.Dtp_StartTime.CustomFormat = "HH:mm";
            this.Dtp_StartTime.Format = DateTimePickerFormat.Custom;
            this.Dtp_StartTime.Location = new Point(70, 73);
            this.Dtp_StartTime.Name = "Dtp_StartTime";
            this.Dtp_StartTime.ShowUpDown = true;
            this.Dtp_StartTime.Size = new Size(65, 22);
            this.Dtp_StartTime.TabIndex = 67;
            // 
            // UpDown_M
            // 
            this.UpDown_M.BackColor = SystemColors.Control;
            this.UpDown_M.Location = new Point(152, 103);
            this.UpDown_M.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.UpDown_M.Name = "UpDown_M";
            this.UpDown_M.ReadOnly = true;
            this.UpDown_M.Size = new Size(48, 22);
            this.UpDown_M.TabIndex = 66;
            this.UpDown_M.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // UpDown_H
            // 
            this.UpDown_H.BackColor = SystemColors.Control;
            this.UpDown_H.Location = new Point(70, 103);
            this.UpDown_H.Name = "UpDown_H";
            this.UpDown_H.ReadOnly = true;
            this.UpDown_H.Size = new Size(48, 22);
            this.UpDown_H.TabIndex = 65;
            this.UpDown_H.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label7
            // 
            this.label7.ForeColor = Color.Red;
            this.label7.Location = new Point(2, 75);
            this.label7.Name = "label7";
            this.label7.Size = new Size(72, 20);
            this.label7.Text = "发车时间：";
            this.label7.TextAlign = ContentAlignment.TopRight;
            // 
            // Btn_OrderEnd
            // 
            this.Btn_OrderEnd.Location = new Point(210, 43);
            this.Btn_OrderEnd.Name = "Btn_OrderEnd";
            this.Btn_OrderEnd.Size = new Size(20, 20);
            this.Btn_OrderEnd.TabIndex = 64;
            this.Btn_OrderEnd.Text = "...";
            this.Btn_OrderEnd.Click += new EventHandler(this.Btn_OrderEnd_Click);
            // 
            // Btn_OrderStart
            // 
            this.Btn_OrderStart.Location = new Point(210, 13);
            this.Btn_OrderStart.Name = "Btn_OrderStart";
            this.Btn_OrderStart.Size = new Size(20, 20);
            this.Btn_OrderStart.TabIndex = 63;
            this.Btn_OrderStart.Text = "...";
            this.Btn_OrderStart.Click += new EventHandler(this.Btn_OrderStart_Click);
            // 
            // label6
            // 
            this.label6.Location = new Point(201, 109);
            this.label6.Name = "label6";
            this.label6.Size = new Size(33, 17);
            this.label6.Text = "分钟";
            // 
            // label5
            // 
            this.label5.Location = new Point(121, 106);
            this.label5.Name = "label5";
            this.label5.Size = new Size(33, 17);
            this.label5.Text = "小时";
            // 
            // txt_OrderStartName
            // 
            this.txt_OrderStartName.Location = new Point(70, 13);
            this.txt_OrderStartName.Name = "txt_OrderStartName";
            this.txt_OrderStartName.ReadOnly = true;
            this.txt_OrderStartName.Size = new Size(135, 21);
            this.txt_OrderStartName.TabIndex = 61;
            // 
            // txt_OrderEndName
            // 
            this.txt_OrderEndName.Location = new Point(70, 43);
            this.txt_OrderEndName.Name = "txt_OrderEndName";
            this.txt_OrderEndName.ReadOnly = true;
            this.txt_OrderEndName.Size = new Size(135, 21);
            this.txt_OrderEndName.TabIndex = 62;
            // 
            // label4
            // 
            this.label4.ForeColor = Color.Red;
            this.label4.Location = new Point(2, 105);
            this.label4.Name = "label4";
            this.label4.Size = new Size(72, 20);
            this.label4.Text = "运行时长：";
            this.label4.TextAlign = ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(2, 43);
            this.label3.Name = "label3";
            this.label3.Size = new Size(72, 20);
            this.label3.Text = "终点站：";
            this.label3.TextAlign = ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(2, 14);
            this.label2.Name = "label2";
            this.label2.Size = new Size(72, 20);
            this.label2.Text = "始发站：";
            this.label2.TextAlign = ContentAlignment.TopRight;
            // 
            // Frm_Order_Info
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.Dtp_StartTime);
            this.Controls.Add(this.UpDown_M);
            this.Controls.Add(this.UpDown_H);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.Btn_OrderEnd);
            this.Controls.Add(this.Btn_OrderStart);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txt_OrderStartName);
            this.Controls.Add(this.txt_OrderEndName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Menu = this.mainMenu1;
            this.Name = "Frm_Order_Info";
            this.Text = "班次设置";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
