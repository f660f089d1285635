/*
 * A car record form with two tab pages: a page of vehicle fields, and a page of four photo slots
 * that can be captured with the camera or deleted. formType picks the mode. Add mode starts blank
 * and saves a new record through Car.addNew, then runs the blacklist comparison. Edit mode loads
 * the record for carId and writes it back through Car.modify. Details mode loads the same record
 * read-only. The two soft-key menu items step between the tabs. checkCar gates every move to the
 * photo page and every save. The focus flag is shared by the dictionary-picker and camera handlers
 * so that a picker opens only once per tap.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DicPicker;
using Utils;
using App;
using BELVIRA.impl;

namespace BELVIRA.forms
{
    public partial class FormCar : Form
    {
        /// <summary>
        /// Chooses among three behaviours: FORM_ADD clears and inserts, FORM_EDIT loads and
        /// modifies, and FORM_DETAILS loads, hides the photo buttons and disables both panels.
        /// </summary>
        public enum FormType
        {
            FORM_ADD,
            FORM_EDIT,
            FORM_DETAILS
        };
        /// <summary>
        /// Set only by the constructors and never changed afterwards. The Load handler, the
        /// tab-change handler and both menu handlers branch on it.
        /// </summary>
        private FormType formType;

        /// <summary>
        /// Stays empty with the one-argument constructor. loadDetails passes it to Car.getDetails
        /// and takes characters 12 to 17 of it to build photo paths.
        /// </summary>
        private string carId = "";

        /// <summary>
        /// Each carPhotoN holds the file path of photo slot N, or "" when the slot is empty. A
        /// capture sets it, a delete clears it, and loadDetails keeps it only if the file exists.
        /// saveInfo and editInfo copy all four into the record.
        /// </summary>
        private string carPhoto1 = "";
        private string carPhoto2 = "";
        private string carPhoto3 = "";
        private string carPhoto4 = "";


        /// <summary>
        /// Reentrancy guard. It is true while a picker dialog is open or a capture runs. Any
        /// GotFocus that fires meanwhile skips opening another picker and only moves focus away.
        /// </summary>
        private bool focus = false;      

        /// <summary>
        /// Leaves carId empty, so it fits FORM_ADD. The edit and details modes read carId in
        /// loadDetails.
        /// </summary>
        public FormCar(FormType formType)
        {
            InitializeComponent();
            this.formType = formType;
        }
        public FormCar(string carId, FormType formType)
        {
            InitializeComponent();
            this.formType = formType;
            this.carId = carId;
        }
        #region Form事件
        /// <summary>
        /// Always opens on the fields page. It sets the title and the menu captions for the mode,
        /// then clears the fields (add mode) or loads the record (edit and details modes). Details
        /// mode also hides all eight photo buttons.
        /// </summary>
        private void FormCar_Load(object sender, EventArgs e)
        {
            tabControlCar.SelectedIndex = 0;

            menuItemLeft.Text = "退出F1";
            menuItemRight.Text = "下一步F2";
            if (formType == FormType.FORM_ADD)
            {
                this.Text = "添加车辆";
                clearCar();
            }
            else if (formType == FormType.FORM_DETAILS)
            {
                this.Text = "车辆信息详情";

                // loadDetails runs before the buttons are hidden. In details mode it also disables
                // panelBasic and panelOthers, so nothing on either page can be edited.
                loadDetails();
                
                buttonCamera1.Visible = false;
                buttonDelPhoto1.Visible = false;
                buttonCamera2.Visible = false;
                buttonDelPhoto2.Visible = false;
                buttonCamera3.Visible = false;
                buttonDelPhoto3.Visible = false;
                buttonCamera4.Visible = false;
                buttonDelPhoto4.Visible = false;

                menuItemLeft.Text = "确定F1";
                menuItemRight.Text = "下一步F2";
            }
            else if (formType == FormType.FORM_EDIT)
            {
                this.Text = "车辆信息修改";
                loadDetails();
            }
            // Keeps the soft input panel closed when the form opens. The GotFocus handlers of the
            // text fields re-enable it through Utils.InputMethod.
            inputPanel.Enabled = false;
            Cursor.Current = Cursors.Default;
        }
        private void FormCar_Closed(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Fires for tab taps and for the SelectedIndex changes made in code. Page 0 restores the
        /// step captions. Page 1 is allowed only if checkCar passes, and the right caption then
        /// becomes confirm, save or modify depending on the mode.
        /// </summary>
        private void tabControlCar_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabControlCar.SelectedIndex)
            {
                case 0:
                    if (formType == FormType.FORM_DETAILS)
                    {
                        menuItemLeft.Text = "确定F1";
                        menuItemRight.Text = "下一步F2";
                    }
                    else
                    {
                        menuItemLeft.Text = "退出F1";
                        menuItemRight.Text = "下一步F2";
                    }
                    break;
                case 1:
                    if (checkCar())
                    {
                        if (formType == FormType.FORM_DETAILS)
                        {
                            menuItemLeft.Text = "上一步F1";
                            menuItemRight.Text = "确定F2";
                        }
                        else if (formType == FormType.FORM_ADD)
                        {
                            menuItemLeft.Text = "上一步F1";
                            menuItemRight.Text = "保存F2";
                        }
                        else if (formType == FormType.FORM_EDIT)
                        {
                            menuItemLeft.Text = "上一步F1";
                            menuItemRight.Text = "修改F2";
                        }
                    }
                    else
                    {
                        // Sends the user back when validation fails. The assignment fires this
                        // handler again with case 0, which resets the captions for page 0.
                        tabControlCar.SelectedIndex = 0;
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// On the fields page this exits. Add mode asks for confirmation and then closes. Edit and
        /// details modes set DialogResult to Cancel, which closes a form shown with ShowDialog. On
        /// the photo page it steps back one tab.
        /// </summary>
        private void menuItemLeft_Click(object sender, EventArgs e)
        {
            switch (tabControlCar.SelectedIndex)
            {
                case 0:
                    switch (formType)
                    {
                        case FormType.FORM_ADD:
                            if (MessageBox.Show("确认要退出采集吗？", "确认", MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                this.Close();
                            }
                            break;
                        case FormType.FORM_EDIT:
                        case FormType.FORM_DETAILS:
                            this.DialogResult = DialogResult.Cancel;
                            break;
                        default:
                            break;
                    }
                    break;
                case 1:
                    // Moving from 1 to 0 fires SelectedIndexChanged, which sets the page-0
                    // captions.
                    tabControlCar.SelectedIndex--;
                    if (tabControlCar.SelectedIndex < 0)
                    {
                        tabControlCar.SelectedIndex = 0;
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// On the fields page this advances only when checkCar passes. The increment fires
        /// SelectedIndexChanged, which runs checkCar a second time; that second run passes
        /// silently. The clamp keeps the index at most 1. On the photo page the action depends on
        /// the mode: add validates again and saves, details closes, and edit calls editInfo.
        /// </summary>
        private void menuItemRight_Click(object sender, EventArgs e)
        {
            switch (tabControlCar.SelectedIndex)
            {
                case 0:
                    if (checkCar())
                    {
                        tabControlCar.SelectedIndex++;
                    }
                    if (tabControlCar.SelectedIndex > 1)
                    {
                        tabControlCar.SelectedIndex = 1;
                    }
                    break;
                case 1:
                    // Add mode re-runs checkCar before saving. On failure it returns to page 0,
                    // where the missing field can be entered.
                    if (formType == FormType.FORM_ADD)
                    {
                        if (checkCar())
                        {
                            saveInfo();
                        }
                        else
                        {
                            tabControlCar.SelectedIndex = 0;
                        }
                    }
                    else if (formType == FormType.FORM_DETAILS)
                    {
                        this.Close();
                    }
                    else if (formType == FormType.FORM_EDIT)
                    {
                        editInfo();
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region 基本信息
        ///<summary>
        ///清空车辆信息
        ///</summary>
        private void clearCar()
        {
            // Resets the fields and the photo boxes to a blank new record. It does not touch
            // carPhoto1 to carPhoto4, so callers must clear those themselves; saveInfo does this
            // before calling it.
            textBoxPlateType.Text = "";
            textBoxCarType.Text = "";
            textBoxBrand.Text = "";
            textBoxColor.Text = "";
            // The region, letter and feature boxes start with preset values rather than empty
            // text. This lets a number typed alone still form a full plate in saveInfo.
            textBoxRegion.Text = "蒙";
            textBoxLetter.Text = "A";
            textBoxNumber.Text = "";
            textBoxEngineId.Text = "";
            textBoxVin.Text = "";
            textBoxUseNature.Text = "";
            textBoxOwner.Text = "";
            textBoxProperty.Text = "无";

            // Passing null through setPhoto disposes any image still shown from the previous
            // record.
            setPhoto(pictureBoxPhoto1, null);
            setPhoto(pictureBoxPhoto2, null);
            setPhoto(pictureBoxPhoto3, null);
            setPhoto(pictureBoxPhoto4, null);

            labelNoPhoto1.Visible = true;
            labelNoPhoto2.Visible = true;
            labelNoPhoto3.Visible = true;
            labelNoPhoto4.Visible = true;
        }
        /// <summary>
        /// Requires a non-blank plate number and a non-blank car type; whitespace alone counts as
        /// blank. On the first failure it shows a warning and returns false. On success it moves
        /// focus to buttonCamera1, so no picker box keeps focus.
        /// </summary>
        private bool checkCar()
        {
            if (textBoxNumber.Text.Trim() == "")
            {
                MessageBox.Show("请填写车牌号", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (textBoxCarType.Text.Trim() == "")
            {
                MessageBox.Show("请选择车辆类型", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            
            // Moving focus here keeps a read-only picker field from holding focus when the photo
            // page is shown.
            buttonCamera1.Focus();
            return true;
        }
        /// <summary>
        /// Each picker handler follows the same pattern. If no picker is open, it raises the guard
        /// and shows a modal dictionary picker bound to the text box, with a title and a table name
        /// from MyConst.DB_DIC. It then disposes the picker and queues the cleanup that clears the
        /// guard.
        /// </summary>
        private void textBoxPlateType_GotFocus(object sender, EventArgs e)
        {
            if (!focus)
            {
                focus = true;                
                FormDicPicker dg = new FormDicPicker(textBoxPlateType, "号牌种类", MyConst.DB_DIC, "T_NumberType");
                dg.ShowDialog();
                dg.Dispose();
                dg = null;
                // Mono captures the mouse for the box and keeps it focused once this handler returns: undo both after.
                BeginInvoke(new MethodInvoker(delegate { textBoxPlateType.Capture = false; tabControlCar.Focus(); focus = false; }));
            }
            // Runs whether or not a picker opened, so a GotFocus that arrives while the guard is
            // raised still leaves the box.
            buttonCamera1.Focus();
        }
        /// <summary>
        /// Uses FormDicTwoGrade instead of FormDicPicker. The result lands in textBoxCarType, which
        /// checkCar requires.
        /// </summary>
        private void textBoxCarType_GotFocus(object sender, EventArgs e)
        {
            if (!focus)
            {
                focus = true;
                FormDicTwoGrade dg = new FormDicTwoGrade(textBoxCarType, "车辆类型", MyConst.DB_DIC, "T_CarType");
                dg.ShowDialog();
                dg.Dispose();
                dg = null;
                BeginInvoke(new MethodInvoker(delegate { textBoxCarType.Capture = false; tabControlCar.Focus(); focus = false; }));
            }
            buttonCamera1.Focus();
        }
        /// <summary>
        /// Unlike the plate-type, car-type, colour and use-nature boxes, this box and textBoxLetter
        /// are not ReadOnly. Even so, focusing them opens a picker rather than accepting typed
        /// text.
        /// </summary>
        private void textBoxRegion_GotFocus(object sender, EventArgs e)
        {
            if (!focus)
            {
                focus = true;
                FormDicPicker dg = new FormDicPicker(textBoxRegion, "车牌号区域", MyConst.DB_DIC, "T_Region");
                dg.ShowDialog();
                dg.Dispose();
                dg = null;
                BeginInvoke(new MethodInvoker(delegate { textBoxRegion.Capture = false; tabControlCar.Focus(); focus = false; }));
            }
            buttonCamera1.Focus();
        }
        private void textBoxLetter_GotFocus(object sender, EventArgs e)
        {
            if (!focus)
            {
                focus = true;
                FormDicPicker dg = new FormDicPicker(textBoxLetter, "车牌号字母", MyConst.DB_DIC, "T_Letter");
                dg.ShowDialog();
                dg.Dispose();
                dg = null;
                BeginInvoke(new MethodInvoker(delegate { textBoxLetter.Capture = false; tabControlCar.Focus(); focus = false; }));
            }
            buttonCamera1.Focus();
        }
        private void textBoxColor_GotFocus(object sender, EventArgs e)
        {
            if (!focus)
            {
                focus = true;
                FormDicPicker dg = new FormDicPicker(textBoxColor, "车辆主色", MyConst.DB_DIC, "T_Color");
                dg.ShowDialog();
                dg.Dispose();
                dg = null;
                BeginInvoke(new MethodInvoker(delegate { textBoxColor.Capture = false; tabControlCar.Focus(); focus = false; }));
            }
            buttonCamera1.Focus();
        }
        private void textBoxUseNature_GotFocus(object sender, EventArgs e)
        {
            if (!focus)
            {
                focus = true;
                FormDicPicker dg = new FormDicPicker(textBoxUseNature, "使用性质", MyConst.DB_DIC, "T_UseNature");
                dg.ShowDialog();
                dg.Dispose();
                dg = null;
                BeginInvoke(new MethodInvoker(delegate { textBoxUseNature.Capture = false; tabControlCar.Focus(); focus = false; }));
            }
            buttonCamera1.Focus();
        }
        #endregion
        #region 其他信息
        #region 照片处理
        /// <summary>
        /// Puts the new image into the box first and only then disposes the old one, so the box
        /// never holds a disposed image. When old is null, or is the same instance as image,
        /// nothing is disposed. For example, setPhoto(box, null) on an empty box does nothing.
        /// </summary>
        private void setPhoto(PictureBox box, Image image)
        {
            Image old = box.Image;
            box.Image = image;
            if (old != null && old != image)
            {
                old.Dispose();
            }
        }
        /// <summary>
        /// Capture handler for slot 1; slots 2 to 4 repeat it with their own box, label and path
        /// field. It raises the guard while the camera runs. The finally block lowers the guard on
        /// every exit, including the early return for an empty path.
        /// </summary>
        private void buttonCamera1_Click(object sender, EventArgs e)
        {
            string newPhoto = "";
            focus = true;
            try
            {
                // The returned string is used as the path of the captured file. A blank result
                // means no photo was taken, and the slot is left unchanged.
                newPhoto = Camera.capture(this, null, new Size(240, 160));
                if (newPhoto.Trim() == "")
                {
                    return;
                }
                pictureBoxPhoto1.SizeMode = PictureBoxSizeMode.StretchImage;
                // The bitmap is built before carPhoto1 is assigned. If loading the file throws,
                // the catch runs, the old path stays, and the "no photo" label stays as it was.
                setPhoto(pictureBoxPhoto1, new Bitmap(newPhoto));
                carPhoto1 = newPhoto;

                labelNoPhoto1.Visible = false;
            }
            catch (Exception ex)
            {
                MyLog.e("FormCar->buttonCamera1_Click()" + ex.Message);
            }
            finally
            {
                focus = false;
            }
        }
        /// <summary>
        /// Acts only when the slot has a path, and only after an OK on the confirmation. It empties
        /// the box, deletes the file from disk, clears the path and shows the "no photo" label
        /// again. The file is deleted at once, whether or not the record is saved afterwards.
        /// </summary>
        private void buttonDelPhoto1_Click(object sender, EventArgs e)
        {
            if (carPhoto1 != "")
            {
                if (MessageBox.Show("确定要删除照片吗？", "删除照片", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    // The image is released before File.Delete because a Bitmap built from a file
                    // path keeps that file open until it is disposed.
                    setPhoto(pictureBoxPhoto1, null);
                    if (File.Exists(carPhoto1))
                    {
                        File.Delete(carPhoto1);
                    }
                    carPhoto1 = "";
                    labelNoPhoto1.Visible = true;
                }
            }
        }

        /// <summary>
        /// Same steps as buttonCamera1_Click, writing to pictureBoxPhoto2 and carPhoto2.
        /// </summary>
        private void buttonCamera2_Click(object sender, EventArgs e)
        {
            string newPhoto = "";
            focus = true;
            try
            {
                newPhoto = Camera.capture(this, null, new Size(240, 160));
                if (newPhoto.Trim() == "")
                {
                    return;
                }
                pictureBoxPhoto2.SizeMode = PictureBoxSizeMode.StretchImage;
                setPhoto(pictureBoxPhoto2, new Bitmap(newPhoto));
                carPhoto2 = newPhoto;

                labelNoPhoto2.Visible = false;
            }
            catch (Exception ex)
            {
                MyLog.e("FormCar->buttonCamera2_Click()" + ex.Message);
            }
            finally
            {
                focus = false;
            }
        }
        private void buttonDelPhoto2_Click(object sender, EventArgs e)
        {
            if (carPhoto2 != "")
            {
                if (MessageBox.Show("确定要删除照片吗？", "删除照片", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    setPhoto(pictureBoxPhoto2, null);
                    if (File.Exists(carPhoto2))
                    {
                        File.Delete(carPhoto2);
                    }
                    carPhoto2 = "";

                    labelNoPhoto2.Visible = true;
                }
            }
        }

        /// <summary>
        /// Same steps as buttonCamera1_Click, writing to pictureBoxPhoto3 and carPhoto3.
        /// </summary>
        private void buttonCamera3_Click(object sender, EventArgs e)
        {
            string newPhoto = "";
            focus = true;
            try
            {
                newPhoto = Camera.capture(this, null, new Size(240, 160));
                if (newPhoto.Trim() == "")
                {
                    return;
                }
                pictureBoxPhoto3.SizeMode = PictureBoxSizeMode.StretchImage;
                setPhoto(pictureBoxPhoto3, new Bitmap(newPhoto));
                carPhoto3 = newPhoto;

                labelNoPhoto3.Visible = false;
            }
            catch (Exception ex)
            {
                MyLog.e("FormCar->buttonCamera3_Click()" + ex.Message);
            }
            finally
            {
                focus = false;
            }
        }
        private void buttonDelPhoto3_Click(object sender, EventArgs e)
        {
            if (carPhoto3 != "")
            {
                if (MessageBox.Show("确定要删除照片吗？", "删除照片", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    setPhoto(pictureBoxPhoto3, null);
                    if (File.Exists(carPhoto3))
                    {
                        File.Delete(carPhoto3);
                    }
                    carPhoto3 = "";

                    labelNoPhoto3.Visible = true;
                }
            }
        }

        /// <summary>
        /// Same steps as buttonCamera1_Click, writing to pictureBoxPhoto4 and carPhoto4.
        /// </summary>
        private void buttonCamera4_Click(object sender, EventArgs e)
        {
            string newPhoto = "";
            focus = true;
            try
            {
                newPhoto = Camera.capture(this, null, new Size(240, 160));
                if (newPhoto.Trim() == "")
                {
                    return;
                }
                pictureBoxPhoto4.SizeMode = PictureBoxSizeMode.StretchImage;
                setPhoto(pictureBoxPhoto4, new Bitmap(newPhoto));
                carPhoto4 = newPhoto;
                labelNoPhoto4.Visible = false;
            }
            catch (Exception ex)
            {
                MyLog.e("FormCar->buttonCamera4_Click()" + ex.Message);
            }
            finally
            {
                focus = false;
            }
        }
        private void buttonDelPhoto4_Click(object sender, EventArgs e)
        {
            if (carPhoto4 != "")
            {
                if (MessageBox.Show("确定要删除照片吗？", "删除照片", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    setPhoto(pictureBoxPhoto4, null);
                    if (File.Exists(carPhoto4))
                    {
                        File.Delete(carPhoto4);
                    }
                    carPhoto4 = "";
                    labelNoPhoto4.Visible = true;
                }
            }
        }
        #endregion
        #endregion
        #region 车辆保存
        /// <summary>
        /// Builds a new CarInfo from the fields, the photo paths and the MyConfig settings, then
        /// inserts it with Car.addNew. The wait cursor is shown throughout and reset on every path.
        /// </summary>
        private void saveInfo()
        {
            Cursor.Current = Cursors.WaitCursor;
            Models.CarInfo car = new Models.CarInfo();
            car.carId = Car.createId();
            // A blank generated id stops the save before any field is read and before the try
            // block, so nothing is inserted.
            if (car.carId.Trim() == "")
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("生成车辆编号错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            try
            {
                car.plateType = textBoxPlateType.Text;
                car.carType = textBoxCarType.Text;
                car.brand = textBoxBrand.Text;
                car.color = textBoxColor.Text;
                // The plate is stored as one string: region, then letter, then the uppercased
                // number. For example, "蒙" + "A" + "b1234" gives "蒙AB1234". Only the number part
                // is uppercased. loadDetails splits the string back at the first and second
                // characters.
                car.carNumber = textBoxRegion.Text + textBoxLetter.Text + textBoxNumber.Text.ToUpper();
                car.engineId = textBoxEngineId.Text.ToUpper();
                car.vin = textBoxVin.Text.ToUpper();
                car.useNature = textBoxUseNature.Text;
                car.owner = textBoxOwner.Text;
                car.property = textBoxProperty.Text;
                car.checkPointId = MyConfig.getCheckPointId();
                car.companyId = MyConfig.getCompanyId();
                car.deviceNum = MyConfig.getDeviceNum();
                car.terminalType = "2";
                car.photo1 = carPhoto1;
                car.photo2 = carPhoto2;
                car.photo3 = carPhoto3;
                car.photo4 = carPhoto4;
                car.policeName = MyConfig.getUserName();
                car.policeId = MyConfig.getPoliceId();
                // A 14-digit local timestamp. operateTime reuses the same string, so a new record
                // has equal add and operate times.
                car.addTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                car.operateId = car.policeName;
                car.operateTime = car.addTime;
                // After a successful insert, Compare.executeCar checks the owner and the plate.
                // When it returns true, the user may open FormCmpCarList modally before the
                // continue prompt appears.
                if (Car.addNew(car))
                {
                    //比对处理
                    if (WeldaVex.impl.Compare.executeCar(car.owner, car.carNumber))
                    {
                        if (MessageBox.Show("发现黑名单车辆!\r\n是否马上查看比对详情?", "注意", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            WeldaVex.forms.FormCmpCarList dg = new WeldaVex.forms.FormCmpCarList(car.carNumber, car.owner, true);
                            dg.ShowDialog();
                            dg.Dispose();
                            dg = null;
                        }
                    }
                    Cursor.Current = Cursors.Default;
                    // Yes resets the form for the next car. No closes the form.
                    if (MessageBox.Show("添加成功，是否继续添加?", "确认", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The paths must be cleared here because clearCar leaves them alone.
                        // Otherwise the next record would reuse this record's photo files.
                        carPhoto1 = "";
                        carPhoto2 = "";
                        carPhoto3 = "";
                        carPhoto4 = "";
                        clearCar();
                        // Returning to page 0 fires SelectedIndexChanged, which restores the
                        // captions for the fields page.
                        tabControlCar.SelectedIndex = 0;
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        this.Close();
                    }
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("保存失败,请重新再试", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }

            }
            catch (Exception ex)
            {
                // Any exception during building, inserting or comparing ends here with an error
                // box. The form stays open with its fields intact.
                MyLog.e("FormCar->saveInfo()" + ex.Message);
                MessageBox.Show("信息采集错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                car = null;
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
        #region 车辆详情
        /// <summary>
        /// Fills the fields and the photo slots from Car.getDetails(carId). If no record is
        /// returned, it shows a warning and returns; the fields keep the designer defaults and the
        /// photo paths stay "".
        /// </summary>
        private void loadDetails()
        {
            Models.CarInfo info = Car.getDetails(carId);
            if (info == null)
            {
                MessageBox.Show("获取详情失败,请重新再试", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            try
            {
                textBoxPlateType.Text = info.plateType;
                textBoxCarType.Text = info.carType;
                textBoxBrand.Text = info.brand;
                textBoxColor.Text = info.color;
                // The plate is split as first character into region, second into letter and the
                // rest into number. For example, "蒙AB1234" gives "蒙", "A" and "B1234". A plate
                // shorter than three characters leaves the later boxes unchanged.
                if (info.carNumber.Length >= 1)
                {
                    textBoxRegion.Text = info.carNumber.Substring(0, 1);
                }
                if (info.carNumber.Length >= 2)
                {
                    textBoxLetter.Text = info.carNumber.Substring(1, 1);
                }
                if (info.carNumber.Length >= 3)
                {
                    textBoxNumber.Text = info.carNumber.Substring(2);
                }
                textBoxEngineId.Text = info.engineId;
                textBoxVin.Text = info.vin;
                textBoxUseNature.Text = info.useNature;
                textBoxOwner.Text = info.owner;
                textBoxProperty.Text = info.property;


                // Each path is MyConst.PHOTO_DIR, then a folder made of "20" plus characters 12 to
                // 17 of carId, then carId with z1 to z4 and ".jpg". An id shorter than 18
                // characters makes Substring throw, and the catch below handles it with the
                // earlier fields already filled.
                carPhoto1 = string.Format("{0}{1}\\{2}.jpg", MyConst.PHOTO_DIR, "20" + this.carId.Substring(12, 6),this.carId + "z1");
                carPhoto2 = string.Format("{0}{1}\\{2}.jpg", MyConst.PHOTO_DIR, "20" + this.carId.Substring(12, 6), this.carId + "z2");
                carPhoto3 = string.Format("{0}{1}\\{2}.jpg", MyConst.PHOTO_DIR, "20" + this.carId.Substring(12, 6), this.carId + "z3");
                carPhoto4 = string.Format("{0}{1}\\{2}.jpg", MyConst.PHOTO_DIR, "20" + this.carId.Substring(12, 6), this.carId + "z4");

                // The bitmap is made from a byte copy of the file, so the file is not held open. A
                // later delete in edit mode can therefore remove it.
                if (File.Exists(carPhoto1))
                {
                    // Read through File, so that the backslash path is mapped on Mono too (GDI+ opens paths itself).
                    pictureBoxPhoto1.Image = new Bitmap(new MemoryStream(File.ReadAllBytes(carPhoto1)));

                    labelNoPhoto1.Visible = false;
                }
                else
                {
                    // A missing file clears the path. The delete button then does nothing, and
                    // editInfo sends "" for that slot.
                    carPhoto1 = "";
                }
                if (File.Exists(carPhoto2))
                {
                    pictureBoxPhoto2.Image = new Bitmap(new MemoryStream(File.ReadAllBytes(carPhoto2)));

                    labelNoPhoto2.Visible = false;
                }
                else
                {
                    carPhoto2 = "";
                }
                if (File.Exists(carPhoto3))
                {
                    pictureBoxPhoto3.Image = new Bitmap(new MemoryStream(File.ReadAllBytes(carPhoto3)));

                    labelNoPhoto3.Visible = false;
                }
                else
                {
                    carPhoto3 = "";
                }
                if (File.Exists(carPhoto4))
                {
                    pictureBoxPhoto4.Image = new Bitmap(new MemoryStream(File.ReadAllBytes(carPhoto4)));

                    labelNoPhoto4.Visible = false;
                }
                else
                {
                    carPhoto4 = "";
                }


                // Details mode is read-only. Disabling both panels blocks the fields, the pickers
                // and the photo area together.
                if (this.formType == FormType.FORM_DETAILS)
                {
                    panelBasic.Enabled = false;
                    panelOthers.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // A failure part way through leaves the fields and photo slots filled up to that
                // point.
                MyLog.e("FormCar->loadDetails()" + ex.Message);
                MessageBox.Show("获取详情错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                info = null;
            }
        }
        #endregion
        #region 车辆信息修改
        /// <summary>
        /// Builds a CarInfo with the current carId and the same field and plate mapping as
        /// saveInfo, then passes it to Car.modify. Only operateTime is stamped. The checkpoint,
        /// company, device, police and add-time fields are left unset on this object.
        /// </summary>
        private void editInfo()
        {
            Cursor.Current = Cursors.WaitCursor;
            Models.CarInfo info = new Models.CarInfo();
            info.carId = this.carId;
            try
            {
                info.plateType = textBoxPlateType.Text;
                info.carType = textBoxCarType.Text;
                info.brand = textBoxBrand.Text;
                info.color = textBoxColor.Text;
                // Same concatenation as saveInfo, so a record loaded and saved unchanged keeps its
                // plate string.
                info.carNumber = textBoxRegion.Text + textBoxLetter.Text + textBoxNumber.Text.ToUpper();
                info.engineId = textBoxEngineId.Text.ToUpper();
                info.vin = textBoxVin.Text.ToUpper();
                info.useNature = textBoxUseNature.Text;
                info.owner = textBoxOwner.Text;
                info.property = textBoxProperty.Text;

                // These paths reflect any captures or deletions made while editing, and "" for
                // each empty slot.
                info.photo1 = this.carPhoto1;
                info.photo2 = this.carPhoto2;
                info.photo3 = this.carPhoto3;
                info.photo4 = this.carPhoto4;

                info.operateTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                
                // On success it sets DialogResult to OK, which closes a modally shown form. On
                // failure the form stays open so the user can retry.
                if (Car.modify(info))
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("修改成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("修改失败,请重新再试", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                MyLog.e("FormCar->editInfo()" + ex.Message);
                MessageBox.Show("车辆信息修改错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                info = null;
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// Each free-text box opens the soft input panel in its own mode through Utils.InputMethod.
        /// Brand, owner and property call inputQP. The plate number, engine id and VIN call
        /// inputPY.
        /// </summary>
        private void textBoxBrand_GotFocus(object sender, EventArgs e)
        {
            Utils.InputMethod.inputQP(this.inputPanel, true);
        }
        private void textBoxNumber_GotFocus(object sender, EventArgs e)
        {
            Utils.InputMethod.inputPY(this.inputPanel, true);
        }
        private void textBoxEngineId_GotFocus(object sender, EventArgs e)
        {
            Utils.InputMethod.inputPY(this.inputPanel, true);
        }
        private void textBoxVin_GotFocus(object sender, EventArgs e)
        {
            Utils.InputMethod.inputPY(this.inputPanel, true);
        }
        private void textBoxOwner_GotFocus(object sender, EventArgs e)
        {
            Utils.InputMethod.inputQP(this.inputPanel, true);
        }
        private void textBoxProperty_GotFocus(object sender, EventArgs e)
        {
            Utils.InputMethod.inputQP(this.inputPanel, true);
        }     
  
    }
}
