/*
 * Collects, edits or shows one article record attached to a car, on a two-tab form. The first tab
 * holds type, drug type, number, unit and description, and the second holds four photo slots. The
 * constructor stores the car id, the optional article id and a FormType; Load then either clears
 * the fields or fills them through loadDetails. The left and right menu items step between the
 * tabs, and checkArticle validates before the photo tab is entered and before saving. Add mode
 * stores an ArticleInfo through Article.addNew and edit mode through Article.modify, both taking
 * photo paths from the four articlePhoto fields that the camera, delete and load code keep in step
 * with the picture boxes. The focus flag is shared by the picker and camera handlers, so focus
 * returning to a read-only box does not reopen a picker.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using Models;
using BELVIRA.impl;

using App;
using Utils;

namespace BELVIRA.forms
{
    /// <summary>
    /// Edit and details mode finish by setting DialogResult, which ends a modal ShowDialog and
    /// reports OK or Cancel to the caller; add mode calls Close directly.
    /// </summary>
    public class FormArticle : Form
    {
        #region 参数变量
        /// <summary>
        /// Constructor for add mode; articleId keeps its empty default, and Load only reads it in
        /// edit or details mode.
        /// </summary>
        public FormArticle(string carId, FormType formType)
        {
            // The wait cursor stays up through InitializeComponent and Load, and Load sets it back
            // to the default as its last step.
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();

            this.carId = carId;
            this.formType = formType;
        }

        /// <summary>
        /// Constructor for edit and details mode. articleId is the key passed to Article.getDetails
        /// and Article.modify, and loadDetails also builds the photo file names from it.
        /// </summary>
        public FormArticle(string carId, string articleId, FormType formType)
        {
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();

            this.carId = carId;
            this.formType = formType;
            this.articleId = articleId;
        }
        #endregion 参数变量
        
        #region 界面事件
        /// <summary>
        /// Sets the title and menu labels for the mode, then clears or fills the fields. The labels
        /// set here match what tabControlArticle_SelectedIndexChanged sets for tab 0.
        /// </summary>
        private void FormArticle_Load(object sender, EventArgs e)
        {
            // When the tab is already 0 this raises no SelectedIndexChanged, so the labels set
            // below are the ones shown.
            this.tabControlArticle.SelectedIndex = 0;
            this.menuItemLeft.Text = "退出F1";
            this.menuItemRight.Text = "下一步F2";
            if (formType == FormType.FORM_ADD)
            {
                this.Text = "添加物品";
                // Resets the fields, photo boxes and placeholder labels, and disables the
                // drug-type box until a matching article type is picked.
                clearArticle();
            }
            else if (formType == FormType.FORM_DETAILS)
            {
                this.Text = "物品信息详情";
                loadDetails();
                // Details mode hides every camera and delete button; loadDetails also disables
                // panelBasic on a successful load, which leaves only navigation.
                this.buttonCamera1.Visible = false;
                this.buttonDelPhoto1.Visible = false;
                this.buttonCamera2.Visible = false;
                this.buttonDelPhoto2.Visible = false;
                this.buttonCamera3.Visible = false;
                this.buttonDelPhoto3.Visible = false;
                this.buttonCamera4.Visible = false;
                this.buttonDelPhoto4.Visible = false;
                this.menuItemLeft.Text = "确定F1";
                this.menuItemRight.Text = "下一步F2";
            }
            else if (formType == FormType.FORM_EDIT)
            {
                this.Text = "物品信息修改";
                loadDetails();
            }
            // Keeps focus on a button so that none of the picker text boxes holds it, because
            // their pickers open on GotFocus.
            this.buttonCamera1.Focus();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Runs for a tab tap and for any programmatic SelectedIndex change, so moving to the photo
        /// tab is validated however it happens.
        /// </summary>
        private void tabControlArticle_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.tabControlArticle.SelectedIndex)
            {
                case 0:
                    if (this.formType == FormType.FORM_DETAILS)
                    {
                        this.menuItemLeft.Text = "确定F1";
                        this.menuItemRight.Text = "下一步F2";
                    }
                    else
                    {
                        this.menuItemLeft.Text = "退出F1";
                        this.menuItemRight.Text = "下一步F2";
                    }
                    break;
                // Entering the photo tab requires checkArticle to pass. On failure the index is
                // forced back to 0, which re-enters this handler through case 0 and restores the
                // first-tab labels.
                case 1:
                    if (checkArticle())
                    {
                        if (this.formType == FormType.FORM_DETAILS)
                        {
                            this.menuItemLeft.Text = "上一步F1";
                            this.menuItemRight.Text = "确定F2";
                        }
                        else if (this.formType == FormType.FORM_ADD)
                        {
                            this.menuItemLeft.Text = "上一步F1";
                            this.menuItemRight.Text = "保存F2";
                        }
                        else if (this.formType == FormType.FORM_EDIT)
                        {
                            this.menuItemLeft.Text = "上一步F1";
                            this.menuItemRight.Text = "修改F2";
                        }
                    }
                    else
                    {
                        this.tabControlArticle.SelectedIndex = 0;
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Clears the public articleInfo reference when the form closes in edit or details mode;
        /// add mode leaves it untouched.
        /// </summary>
        private void FormArticle_Closed(object sender, EventArgs e)
        {
            if (formType == FormType.FORM_DETAILS || formType == FormType.FORM_EDIT)
            {
                this.articleInfo = null;
            }
        }
        #endregion 界面事件

        #region 菜单事件
        /// <summary>
        /// Handler for the left menu item. On the first tab it leaves the form, and on the photo
        /// tab it steps back one tab.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            switch (this.tabControlArticle.SelectedIndex)
            {
                case 0:
                    if (formType == FormType.FORM_ADD)
                    {
                        // Add mode asks before closing, since closing drops the fields entered so
                        // far.
                        if (MessageBox.Show("确认要退出采集吗？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            this.Close();
                        }
                    }
                    else if (formType == FormType.FORM_EDIT || this.formType == FormType.FORM_DETAILS)
                    {
                        // Setting DialogResult on a form shown with ShowDialog closes it and
                        // returns Cancel to the caller.
                        this.DialogResult = DialogResult.Cancel;
                    }
                    break;
                case 1:
                    // Going back raises SelectedIndexChanged with case 0, which resets the menu
                    // labels for the mode.
                    this.tabControlArticle.SelectedIndex -= 1;
                    if (this.tabControlArticle.SelectedIndex < 0)
                    {
                        this.tabControlArticle.SelectedIndex = 0;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handler for the right menu item. It advances from the first tab, or acts on the photo
        /// tab according to the mode.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            switch (this.tabControlArticle.SelectedIndex)
            {
                case 0:
                    // checkArticle runs here and again inside the SelectedIndexChanged raised by
                    // the increment; the second call sees the same text and passes without a
                    // message.
                    if (checkArticle())
                    {
                        this.tabControlArticle.SelectedIndex += 1;
                    }

                    // With two tab pages, index 1 is the last one, and the clamp keeps the index
                    // in range.
                    if (this.tabControlArticle.SelectedIndex > 1)
                    {
                        this.tabControlArticle.SelectedIndex = 1;
                    }
                    break;
                case 1:
                    // Add mode revalidates before saving, and on failure returns the user to the
                    // first tab to fill the missing field; saveInfo itself does not check the
                    // fields.
                    if (this.formType == FormType.FORM_ADD)
                    {
                        if (checkArticle())
                        {
                            saveInfo();
                        }
                        else
                        {
                            this.tabControlArticle.SelectedIndex = 0;
                        }
                    }
                    else if (this.formType == FormType.FORM_DETAILS)
                    {
                        // Details mode has nothing to save, so the right item just closes the
                        // form.
                        this.Close();
                    }
                    else if (this.formType == FormType.FORM_EDIT)
                    {
                        // Edit mode stays on the photo tab when validation fails; checkArticle's
                        // warning still names the missing field.
                        if (checkArticle())
                        {
                            editInfo();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Picks the exit by mode: add mode confirms and then closes, edit mode returns Cancel, and
        /// details mode matches no case and does nothing.
        /// </summary>
        private void menuItemLeft_Click(object sender, EventArgs e)
        {
            switch (formType)
            {
                case FormType.FORM_ADD:
                    if (MessageBox.Show("确认要退出采集吗？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        this.Close();
                    }
                    break;
                case FormType.FORM_EDIT:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }
        #endregion 菜单事件

        #region 数据控件事件
        /// <summary>
        /// Shows FormDicPicker modally for the article-type box with the T_ArticleType table of
        /// MyConst.DB_DIC. While the focus flag is true, the GotFocus raised when the dialog closes
        /// and focus comes back opens no second picker.
        /// </summary>
        private void textBoxArticleType_GotFocus(object sender, EventArgs e)
        {
            if (!this.focus)
            {
                this.focus = true;
                DicPicker.FormDicPicker dic = new DicPicker.FormDicPicker(this.textBoxArticleType, "物品类别", MyConst.DB_DIC, "T_ArticleType");
                dic.ShowDialog();
                dic.Dispose();
                dic = null;
                // Mono captures the mouse for the box and keeps it focused once this handler returns: undo both after.
                BeginInvoke(new MethodInvoker(delegate { this.textBoxArticleType.Capture = false; this.tabControlArticle.Focus(); this.focus = false; }));

                // Checked after the picker closes, on whatever text the box now holds. A type
                // starting with "090" enables the drug-type box and any other type disables it;
                // either way the drug type is emptied, so an old value never survives a change of
                // article type.
                if (this.textBoxArticleType.Text.StartsWith("090"))
                {
                    this.textBoxDrugType.Enabled = true;
                    this.textBoxDrugType.Text = "";
                }
                else
                {
                    this.textBoxDrugType.Enabled = false;
                    this.textBoxDrugType.Text = "";
                }
            }
            // Focus moves off the read-only box even when the picker was skipped, so the next tap
            // on it raises GotFocus again.
            this.buttonCamera1.Focus();
        }

        /// <summary>
        /// Same pattern as the article-type picker, for the drug-type box with T_DrugType. The box
        /// can only gain focus while it is enabled, and only the article-type handler enables it.
        /// </summary>
        private void textBoxDrugType_GotFocus(object sender, EventArgs e)
        {
            if (!this.focus)
            {
                this.focus = true;
                DicPicker.FormDicPicker dic = new DicPicker.FormDicPicker(this.textBoxDrugType, "毒品类别", MyConst.DB_DIC, "T_DrugType");
                dic.ShowDialog();
                dic.Dispose();
                dic = null;
                BeginInvoke(new MethodInvoker(delegate { this.textBoxDrugType.Capture = false; this.tabControlArticle.Focus(); this.focus = false; }));
            }
            this.buttonCamera1.Focus();
        }

        /// <summary>
        /// Same pattern for the unit box with T_ArticleUnit; clearArticle presets this box with a
        /// unit.
        /// </summary>
        private void textBoxUnit_GotFocus(object sender, EventArgs e)
        {
            if (!this.focus)
            {
                this.focus = true;
                DicPicker.FormDicPicker dic = new DicPicker.FormDicPicker(this.textBoxUnit, "物品单位", MyConst.DB_DIC, "T_ArticleUnit");
                dic.ShowDialog();
                dic.Dispose();
                dic = null;
                BeginInvoke(new MethodInvoker(delegate { this.textBoxUnit.Capture = false; this.tabControlArticle.Focus(); this.focus = false; }));
            }
            this.buttonCamera1.Focus();
        }
        #endregion 数据控件事件

        #region 拍照按钮
        /// <summary>
        /// Path of the photo file for slot 1, or empty when the slot has none. saveInfo and
        /// editInfo send it as photo1, and the delete button removes the file it names.
        /// </summary>
        string articlePhoto1 = "";
        /// <summary>
        /// Sets focus while the camera runs, so picker boxes getting focus back when the camera
        /// closes open no picker; finally clears the flag on every path, including the early
        /// return.
        /// </summary>
        private void buttonCamera1_Click(object sender, EventArgs e)
        {
            this.focus = true;
            try
            {
                string photo = Camera.capture(this, null, new Size(240, 160));
                // A blank path means no photo was taken, and the slot keeps its previous photo and
                // path.
                if (photo.Trim() == "")
                {
                    return;
                }
                this.articlePhoto1 = photo;

                this.pictureBoxPhoto1.SizeMode = PictureBoxSizeMode.StretchImage;
                // The old image is detached and disposed before the new one is loaded; a Bitmap
                // built from a file path keeps that file open until it is disposed.
                disposePhoto(this.pictureBoxPhoto1);
                this.pictureBoxPhoto1.Image = new Bitmap(this.articlePhoto1);
                this.labelNoPhoto1.Visible = false;
            }
            catch (System.Exception ex)
            {
                // Errors from the camera or from the image load are logged and otherwise ignored.
                MyLog.e("FormArticle->buttonCamera1_Click()" + ex.Message);
            }
            finally
            {
                this.focus = false;
            }
        }

        /// <summary>
        /// Does nothing for an empty slot. After confirmation the image is disposed first,
        /// releasing any file a path-built Bitmap holds, so that File.Delete can remove it. The
        /// file goes at once, not at save time, so cancelling an edit afterwards does not bring it
        /// back.
        /// </summary>
        private void buttonDelPhoto1_Click(object sender, EventArgs e)
        {
            if (this.articlePhoto1 != "")
            {
                if (MessageBox.Show("确定要删除照片吗？", "删除照片", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    disposePhoto(this.pictureBoxPhoto1);
                    if (System.IO.File.Exists(this.articlePhoto1))
                    {
                        System.IO.File.Delete(this.articlePhoto1);
                    }
                    this.articlePhoto1 = "";
                    this.labelNoPhoto1.Visible = true;
                }
            }
        }

        /// <summary>
        /// Slot 2 path, sent as photo2 and shown in pictureBoxPhoto2, with labelNoPhoto2 as its
        /// placeholder.
        /// </summary>
        string articlePhoto2 = "";
        private void buttonCamera2_Click(object sender, EventArgs e)
        {
            this.focus = true;
            try
            {
                string photo = Camera.capture(this, null, new Size(240, 160));
                if (photo.Trim() == "")
                {
                    return;
                }
                this.articlePhoto2 = photo;

                this.pictureBoxPhoto2.SizeMode = PictureBoxSizeMode.StretchImage;
                disposePhoto(this.pictureBoxPhoto2);
                this.pictureBoxPhoto2.Image = new Bitmap(this.articlePhoto2);
                this.labelNoPhoto2.Visible = false;
            }
            catch (System.Exception ex)
            {
                MyLog.e("FormArticle->buttonCamera2_Click()" + ex.Message);
            }
            finally
            {
                this.focus = false;
            }
        }

        private void buttonDelPhoto2_Click(object sender, EventArgs e)
        {
            if (this.articlePhoto2 != "")
            {
                if (MessageBox.Show("确定要删除照片吗？", "删除照片", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    disposePhoto(this.pictureBoxPhoto2);
                    if (System.IO.File.Exists(this.articlePhoto2))
                    {
                        System.IO.File.Delete(this.articlePhoto2);
                    }
                    this.articlePhoto2 = "";
                    this.labelNoPhoto2.Visible = true;
                }
            }
        }

        /// <summary>
        /// Slot 3 path, sent as photo3 and shown in pictureBoxPhoto3, with labelNoPhoto3 as its
        /// placeholder.
        /// </summary>
        string articlePhoto3 = "";
        private void buttonCamera3_Click(object sender, EventArgs e)
        {
            this.focus = true;
            try
            {
                string photo = Camera.capture(this, null, new Size(240, 160));
                if (photo.Trim() == "")
                {
                    return;
                }
                this.articlePhoto3 = photo;

                this.pictureBoxPhoto3.SizeMode = PictureBoxSizeMode.StretchImage;
                disposePhoto(this.pictureBoxPhoto3);
                this.pictureBoxPhoto3.Image = new Bitmap(this.articlePhoto3);
                this.labelNoPhoto3.Visible = false;
            }
            catch (System.Exception ex)
            {
                MyLog.e("FormArticle->buttonCamera3_Click()" + ex.Message);
            }
            finally
            {
                this.focus = false;
            }
        }

        private void buttonDelPhoto3_Click(object sender, EventArgs e)
        {
            if (this.articlePhoto3 != "")
            {
                if (MessageBox.Show("确定要删除照片吗？", "删除照片", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    disposePhoto(this.pictureBoxPhoto3);
                    if (System.IO.File.Exists(this.articlePhoto3))
                    {
                        System.IO.File.Delete(this.articlePhoto3);
                    }
                    this.articlePhoto3 = "";
                    this.labelNoPhoto3.Visible = true;
                }
            }
        }

        /// <summary>
        /// Slot 4 path, sent as photo4 and shown in pictureBoxPhoto4, with labelNoPhoto4 as its
        /// placeholder.
        /// </summary>
        string articlePhoto4 = "";
        private void buttonCamera4_Click(object sender, EventArgs e)
        {
            this.focus = true;
            try
            {
                string photo = Camera.capture(this, null, new Size(240, 160));
                if (photo.Trim() == "")
                {
                    return;
                }
                this.articlePhoto4 = photo;

                this.pictureBoxPhoto4.SizeMode = PictureBoxSizeMode.StretchImage;
                disposePhoto(this.pictureBoxPhoto4);
                this.pictureBoxPhoto4.Image = new Bitmap(this.articlePhoto4);
                this.labelNoPhoto4.Visible = false;
            }
            catch (System.Exception ex)
            {
                MyLog.e("FormArticle->buttonCamera4_Click()" + ex.Message);
            }
            finally
            {
                this.focus = false;
            }
        }

        private void buttonDelPhoto4_Click(object sender, EventArgs e)
        {
            if (this.articlePhoto4 != "")
            {
                if (MessageBox.Show("确定要删除照片吗？", "删除照片", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    disposePhoto(this.pictureBoxPhoto4);
                    if (System.IO.File.Exists(this.articlePhoto4))
                    {
                        System.IO.File.Delete(this.articlePhoto4);
                    }
                    this.articlePhoto4 = "";
                    this.labelNoPhoto4.Visible = true;
                }
            }
        }

        /// <summary>
        /// Detaches the image before disposing it, so the PictureBox never holds a disposed Image;
        /// an empty box is left as it is.
        /// </summary>
        private void disposePhoto(PictureBox pictureBox)
        {
            Image image = pictureBox.Image;
            pictureBox.Image = null;
            if (image != null)
            {
                image.Dispose();
            }
        }
        #endregion 拍照按钮

        #region 添加物品功能函数
        /// <summary>
        /// Empties the first tab and the four picture boxes for a new entry. The articlePhoto paths
        /// are not touched here; saveInfo clears them itself before calling this.
        /// </summary>
        private void clearArticle()
        {
            this.textBoxArticleType.Text = "";
            this.textBoxDrugType.Text = "";
            this.textBoxNum.Text = "";
            // The unit starts with a preset value instead of empty, so it need not be picked for
            // every article.
            this.textBoxUnit.Text = "06 克";
            this.textBoxDescribe.Text = "";
            disposePhoto(this.pictureBoxPhoto1);
            disposePhoto(this.pictureBoxPhoto2);
            disposePhoto(this.pictureBoxPhoto3);
            disposePhoto(this.pictureBoxPhoto4);
            this.labelNoPhoto1.Visible = true;
            this.labelNoPhoto2.Visible = true;
            this.labelNoPhoto3.Visible = true;
            this.labelNoPhoto4.Visible = true;
            // Drug type stays disabled until the article-type picker yields a type starting with
            // "090".
            this.textBoxDrugType.Enabled = false;
        }

        /// <summary>
        /// Checks the required first-tab fields in screen order after trimming, and stops at the
        /// first empty one with a warning. Drug type is optional, and the number is only checked
        /// for being non-blank, not for being numeric.
        /// </summary>
        private bool checkArticle()
        {
            if (this.textBoxArticleType.Text.Trim() == "")
            {
                MessageBox.Show("请选择物品类别", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (this.textBoxNum.Text.Trim() == "")
            {
                MessageBox.Show("请填写物品数量", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (this.textBoxUnit.Text.Trim() == "")
            {
                MessageBox.Show("请选择物品单位", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (this.textBoxDescribe.Text.Trim() == "")
            {
                MessageBox.Show("请填写物品描述", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            // On success focus goes to the first camera button, away from any picker box.
            this.buttonCamera1.Focus();
            return true;
        }

        private void saveInfo()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            //信息保存
            ArticleInfo article = new ArticleInfo();
            // An id is requested before anything else. A blank id aborts with an error before the
            // try block, and nothing is stored.
            article.articleId = Article.createId();
            if (article.articleId.Trim() == "")
            {
                // The cursor is reset before each message box so the dialog does not appear under
                // the wait cursor.
                Cursor.Current = Cursors.Default;
                MessageBox.Show("生成物品编号错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            try
            {
                //物品基本信息
                article.articleType = this.textBoxArticleType.Text.Trim();
                article.drugType = this.textBoxDrugType.Text.Trim();
                article.number = this.textBoxNum.Text.Trim();
                article.unit = this.textBoxUnit.Text.Trim();
                article.memo = this.textBoxDescribe.Text.Trim();

                article.carId = carId;
                article.checkPointId = MyConfig.getCheckPointId();
                article.companyId = MyConfig.getCompanyId();
                article.deviceNum = MyConfig.getDeviceNum();
                // terminalType is the same fixed code for every record saved from this form.
                article.terminalType = "2";
                //照片
                article.photo1 = this.articlePhoto1;
                article.photo2 = this.articlePhoto2;
                article.photo3 = this.articlePhoto3;
                article.photo4 = this.articlePhoto4;

                //系统相关
                article.policeName = MyConfig.getUserName();
                article.policeId = MyConfig.getPoliceId();
                // Timestamp of 14 digits: a four-digit year, then month, day, hour, minute and
                // second with two digits each. operateTime reuses the same string, so the add time
                // and operate time are identical.
                article.addTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                article.operateId = article.policeName;
                article.operateTime = article.addTime;
                // On success the user may add another article for the same car. Choosing that
                // clears the photo paths and fields and returns to tab 0, whose
                // SelectedIndexChanged restores the first-tab labels; otherwise the form closes.
                if (Article.addNew(article))
                {
                    Cursor.Current = Cursors.Default;
                    if (MessageBox.Show("添加成功，是否继续添加?", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        //清空
                        this.articlePhoto1 = "";
                        this.articlePhoto2 = "";
                        this.articlePhoto3 = "";
                        this.articlePhoto4 = "";
                        clearArticle();
                        this.tabControlArticle.SelectedIndex = 0;
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        this.Close();
                    }
                }
                else
                {
                    // A failed addNew leaves everything in place on the photo tab, so the save can
                    // be retried.
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("保存失败,请重新再试", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception while filling or storing the record is logged and reported, and
                // the form stays open with its data.
                MyLog.e("FormArticle->saveInfo()" + ex.Message);
                MessageBox.Show("信息采集错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                article = null;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fetches the record by articleId and copies it into the first tab, then looks for up to
        /// four photos whose paths are built from the id.
        /// </summary>
        private void loadDetails()
        {
            ArticleInfo article = Article.getDetails(this.articleId);
            // A missing record leaves the fields empty after a warning. The form still opens, and
            // in details mode panelBasic stays enabled because the disable step below is skipped.
            if (article == null)
            {
                MessageBox.Show("获取详情失败,请重新再试", "注意", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            try
            {
                this.textBoxArticleType.Text = article.articleType;
                this.textBoxDrugType.Text = article.drugType;
                this.textBoxNum.Text = article.number;
                this.textBoxUnit.Text = article.unit;
                this.textBoxDescribe.Text = article.memo;
                // The folder is "20" plus the six characters at index 12 to 17 of articleId, and
                // the file is articleId plus "z1".."z4" plus ".jpg". For example, with characters
                // 12 to 17 equal to "ABCDEF", slot 1 is PHOTO_DIR + "20ABCDEF\" + articleId +
                // "z1.jpg". An id shorter than 18 characters makes Substring throw into the catch,
                // after the text fields are already filled.
                this.articlePhoto1 = string.Format("{0}{1}\\{2}.jpg", MyConst.PHOTO_DIR, "20" + articleId.Substring(12, 6), articleId + "z1");
                this.articlePhoto2 = string.Format("{0}{1}\\{2}.jpg", MyConst.PHOTO_DIR, "20" + articleId.Substring(12, 6), articleId + "z2");
                this.articlePhoto3 = string.Format("{0}{1}\\{2}.jpg", MyConst.PHOTO_DIR, "20" + articleId.Substring(12, 6), articleId + "z3");
                this.articlePhoto4 = string.Format("{0}{1}\\{2}.jpg", MyConst.PHOTO_DIR, "20" + articleId.Substring(12, 6), articleId + "z4");
                // Slots whose file is missing get an empty path, so the delete buttons and
                // editInfo treat them as having no photo.
                if (System.IO.File.Exists(this.articlePhoto1))
                {
                    // Read through File, so that the backslash path is mapped on Mono too (GDI+ opens paths itself).
                    this.pictureBoxPhoto1.Image = new Bitmap(new MemoryStream(File.ReadAllBytes(this.articlePhoto1)));
                    this.labelNoPhoto1.Visible = false;
                }
                else
                {
                    this.articlePhoto1 = "";
                }
                if (System.IO.File.Exists(this.articlePhoto2))
                {
                    // Slots 2 to 4 are loaded the same way from bytes in memory, which leaves no
                    // open handle on the file.
                    this.pictureBoxPhoto2.Image = new Bitmap(new MemoryStream(File.ReadAllBytes(this.articlePhoto2)));
                    this.labelNoPhoto2.Visible = false;
                }
                else
                {
                    this.articlePhoto2 = "";
                }
                if (System.IO.File.Exists(this.articlePhoto3))
                {
                    this.pictureBoxPhoto3.Image = new Bitmap(new MemoryStream(File.ReadAllBytes(this.articlePhoto3)));
                    this.labelNoPhoto3.Visible = false;
                }
                else
                {
                    this.articlePhoto3 = "";
                }
                if (System.IO.File.Exists(this.articlePhoto4))
                {
                    this.pictureBoxPhoto4.Image = new Bitmap(new MemoryStream(File.ReadAllBytes(this.articlePhoto4)));
                    this.labelNoPhoto4.Visible = false;
                }
                else
                {
                    this.articlePhoto4 = "";
                }
                // Disabling the whole panel makes the fields read-only and keeps the picker boxes
                // from getting focus, so no picker opens in details mode.
                if (formType == FormType.FORM_DETAILS)
                {
                    this.panelBasic.Enabled = false;
                }
            }
            catch (System.Exception ex)
            {
                MyLog.e("FormArticle->loadDetails()" + ex.Message);
                MessageBox.Show("获取详情错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                article = null;
            }
        }

        /// <summary>
        /// Sends the edited fields and current photo paths to Article.modify under the existing
        /// articleId. Only the id, the first-tab fields, the photo paths and operateTime are filled
        /// in.
        /// </summary>
        private void editInfo()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            //信息保存
            ArticleInfo article = new ArticleInfo();
            article.articleId = this.articleId;
            try
            {
                //物品基本信息
                article.articleType = this.textBoxArticleType.Text.Trim();
                article.drugType = this.textBoxDrugType.Text.Trim();
                article.number = this.textBoxNum.Text.Trim();
                article.unit = this.textBoxUnit.Text.Trim();
                article.memo = this.textBoxDescribe.Text.Trim();

                //照片
                article.photo1 = this.articlePhoto1;
                article.photo2 = this.articlePhoto2;
                article.photo3 = this.articlePhoto3;
                article.photo4 = this.articlePhoto4;

                article.operateTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                // On success, setting DialogResult to OK closes the modal form and signals the
                // caller; on failure the form stays on the photo tab for a retry.
                if (Article.modify(article))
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
            catch (System.Exception ex)
            {
                MyLog.e("FormArticle->editInfo()" + ex.Message);
                MessageBox.Show("物品信息修改错误,请重新再试.若问题依然存在,请联系客服", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                article = null;
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion 添加物品功能函数

        /// <summary>
        /// Key of the record in edit and details mode; it is empty in add mode.
        /// </summary>
        private string articleId = "";
        /// <summary>
        /// Car the article belongs to; saveInfo copies it into each record it stores.
        /// </summary>
        private string carId = "";
        /// <summary>
        /// Public field; inside this form it is only cleared, in FormArticle_Closed.
        /// </summary>
        public ArticleInfo articleInfo = null;

        /// <summary>
        /// Mode chosen by the constructor. It drives the title, the menu labels, which buttons
        /// show, and what the right menu item does on the photo tab.
        /// </summary>
        public enum FormType
        {
            FORM_ADD = 0,
            FORM_EDIT = 1,
            FORM_DETAILS = 2,
        }
        private FormType formType;

        /// <summary>
        /// 标识是否调用输入控件之前已经是放弃控件焦点的
        /// </summary>
        bool focus = false;

        /// <summary>
        /// Hands the form's InputPanel to InputMethod.inputQP with true whenever the description
        /// box gains focus; the number box below uses InputMethod.inputPY the same way.
        /// </summary>
        private void textBoxDescribe_GotFocus(object sender, EventArgs e)
        {
            InputMethod.inputQP(this.inputPanel, true);
        }

        private void textBoxNum_GotFocus(object sender, EventArgs e)
        {
            InputMethod.inputPY(this.inputPanel, true);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Container that owns the InputPanel; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControlArticle;
        private System.Windows.Forms.TabPage tabPageCarBasic;
        private System.Windows.Forms.Panel panelBasic;
        private System.Windows.Forms.TabPage tabPageCarPhoto;
        private System.Windows.Forms.Panel panelOthers;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonDelPhoto1;
        private System.Windows.Forms.Button buttonCamera1;
        private System.Windows.Forms.Button buttonDelPhoto2;
        private System.Windows.Forms.Button buttonCamera2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelNoPhoto4;
        private System.Windows.Forms.Label labelNoPhoto3;
        private System.Windows.Forms.PictureBox pictureBoxPhoto4;
        /// <summary>
        /// textBoxPhoto and textBox1 to textBox3 are multiline boxes placed behind the four picture
        /// boxes. Each is added to panelOthers after its picture box, so it sits lower in the
        /// z-order and acts as the slot's background.
        /// </summary>
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.PictureBox pictureBoxPhoto3;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label labelNoPhoto2;
        private System.Windows.Forms.PictureBox pictureBoxPhoto2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label labelNoPhoto1;
        private System.Windows.Forms.PictureBox pictureBoxPhoto1;
        private System.Windows.Forms.TextBox textBoxPhoto;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox textBoxUnit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxDescribe;
        private System.Windows.Forms.TextBox textBoxNum;
        private System.Windows.Forms.TextBox textBoxArticleType;
        private System.Windows.Forms.TextBox textBoxDrugType;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MainMenu mainMenu;
        /// <summary>
        /// InitializeComponent wires the left item to menuItem1_Click and the right item to
        /// menuItem2_Click.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItemLeft;
        private System.Windows.Forms.MenuItem menuItemRight;
        private System.Windows.Forms.Button buttonDelPhoto4;
        private System.Windows.Forms.Button buttonCamera4;
        private System.Windows.Forms.Button buttonDelPhoto3;
        private System.Windows.Forms.Button buttonCamera3;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;

        /// <summary>
        /// Disposes the component container, and with it the InputPanel, when disposing is true,
        /// then lets the base Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form at 240 by 310 with ControlBox off, so leaving goes through the menu
        /// items. The article-type and unit boxes are read-only to typing, the drug-type box starts
        /// disabled, and the number box takes at most 4 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlArticle = new System.Windows.Forms.TabControl();
            this.tabPageCarBasic = new System.Windows.Forms.TabPage();
            this.panelBasic = new System.Windows.Forms.Panel();
            this.textBoxUnit = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxDescribe = new System.Windows.Forms.TextBox();
            this.textBoxNum = new System.Windows.Forms.TextBox();
            this.textBoxArticleType = new System.Windows.Forms.TextBox();
            this.textBoxDrugType = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPageCarPhoto = new System.Windows.Forms.TabPage();
            this.panelOthers = new System.Windows.Forms.Panel();
            this.labelNoPhoto4 = new System.Windows.Forms.Label();
            this.labelNoPhoto3 = new System.Windows.Forms.Label();
            this.pictureBoxPhoto4 = new System.Windows.Forms.PictureBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.pictureBoxPhoto3 = new System.Windows.Forms.PictureBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonDelPhoto1 = new System.Windows.Forms.Button();
            this.buttonCamera1 = new System.Windows.Forms.Button();
            this.buttonDelPhoto2 = new System.Windows.Forms.Button();
            this.buttonCamera2 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonDelPhoto4 = new System.Windows.Forms.Button();
            this.buttonCamera4 = new System.Windows.Forms.Button();
            this.buttonDelPhoto3 = new System.Windows.Forms.Button();
            this.buttonCamera3 = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelNoPhoto2 = new System.Windows.Forms.Label();
            this.pictureBoxPhoto2 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelNoPhoto1 = new System.Windows.Forms.Label();
            this.pictureBoxPhoto1 = new System.Windows.Forms.PictureBox();
            this.textBoxPhoto = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemLeft = new System.Windows.Forms.MenuItem();
            this.menuItemRight = new System.Windows.Forms.MenuItem();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.tabControlArticle.SuspendLayout();
            this.tabPageCarBasic.SuspendLayout();
            this.panelBasic.SuspendLayout();
            this.tabPageCarPhoto.SuspendLayout();
            this.panelOthers.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlArticle
            // 
            this.tabControlArticle.Controls.Add(this.tabPageCarBasic);
            this.tabControlArticle.Controls.Add(this.tabPageCarPhoto);
            this.tabControlArticle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlArticle.Location = new System.Drawing.Point(0, 0);
            this.tabControlArticle.Name = "tabControlArticle";
            this.tabControlArticle.SelectedIndex = 0;
            this.tabControlArticle.Size = new System.Drawing.Size(240, 310);
            this.tabControlArticle.TabIndex = 1;
            this.tabControlArticle.SelectedIndexChanged += new System.EventHandler(this.tabControlArticle_SelectedIndexChanged);
            // 
            // tabPageCarBasic
            // 
            this.tabPageCarBasic.Controls.Add(this.panelBasic);
            this.tabPageCarBasic.Location = new System.Drawing.Point(0, 0);
            this.tabPageCarBasic.Name = "tabPageCarBasic";
            this.tabPageCarBasic.Size = new System.Drawing.Size(240, 287);
            this.tabPageCarBasic.Text = "物品信息";
            // 
            // panelBasic
            // 
            this.panelBasic.AutoScroll = true;
            this.panelBasic.Controls.Add(this.textBoxUnit);
            this.panelBasic.Controls.Add(this.label1);
            this.panelBasic.Controls.Add(this.textBoxDescribe);
            this.panelBasic.Controls.Add(this.textBoxNum);
            this.panelBasic.Controls.Add(this.textBoxArticleType);
            this.panelBasic.Controls.Add(this.textBoxDrugType);
            this.panelBasic.Controls.Add(this.label7);
            this.panelBasic.Controls.Add(this.label3);
            this.panelBasic.Controls.Add(this.label2);
            this.panelBasic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBasic.Location = new System.Drawing.Point(0, 0);
            this.panelBasic.Name = "panelBasic";
            this.panelBasic.Size = new System.Drawing.Size(240, 287);
            // 
            // textBoxUnit
            // 
            this.textBoxUnit.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxUnit.Location = new System.Drawing.Point(163, 104);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.ReadOnly = true;
            this.textBoxUnit.Size = new System.Drawing.Size(64, 21);
            this.textBoxUnit.TabIndex = 96;
            this.textBoxUnit.GotFocus += new System.EventHandler(this.textBoxUnit_GotFocus);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 15);
            this.label1.Text = "物品类别:";
            // 
            // textBoxDescribe
            // 
            this.textBoxDescribe.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxDescribe.Location = new System.Drawing.Point(3, 147);
            this.textBoxDescribe.MaxLength = 50;
            this.textBoxDescribe.Multiline = true;
            this.textBoxDescribe.Name = "textBoxDescribe";
            this.textBoxDescribe.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescribe.Size = new System.Drawing.Size(224, 35);
            this.textBoxDescribe.TabIndex = 93;
            this.textBoxDescribe.GotFocus += new System.EventHandler(this.textBoxDescribe_GotFocus);
            // 
            // textBoxNum
            // 
            this.textBoxNum.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxNum.Location = new System.Drawing.Point(3, 104);
            this.textBoxNum.MaxLength = 4;
            this.textBoxNum.Name = "textBoxNum";
            this.textBoxNum.Size = new System.Drawing.Size(157, 21);
            this.textBoxNum.TabIndex = 92;
            this.textBoxNum.GotFocus += new System.EventHandler(this.textBoxNum_GotFocus);
            // 
            // textBoxArticleType
            // 
            this.textBoxArticleType.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxArticleType.Location = new System.Drawing.Point(3, 18);
            this.textBoxArticleType.MaxLength = 18;
            this.textBoxArticleType.Name = "textBoxArticleType";
            this.textBoxArticleType.ReadOnly = true;
            this.textBoxArticleType.Size = new System.Drawing.Size(224, 21);
            this.textBoxArticleType.TabIndex = 90;
            this.textBoxArticleType.GotFocus += new System.EventHandler(this.textBoxArticleType_GotFocus);
            // 
            // textBoxDrugType
            // 
            this.textBoxDrugType.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxDrugType.Enabled = false;
            this.textBoxDrugType.Location = new System.Drawing.Point(3, 61);
            this.textBoxDrugType.MaxLength = 15;
            this.textBoxDrugType.Name = "textBoxDrugType";
            this.textBoxDrugType.Size = new System.Drawing.Size(224, 21);
            this.textBoxDrugType.TabIndex = 91;
            this.textBoxDrugType.GotFocus += new System.EventHandler(this.textBoxDrugType_GotFocus);
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(3, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 15);
            this.label7.Text = "数量+单位:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 15);
            this.label3.Text = "毒品类别:";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(3, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 15);
            this.label2.Text = "物品描述:";
            // 
            // tabPageCarPhoto
            // 
            this.tabPageCarPhoto.Controls.Add(this.panelOthers);
            this.tabPageCarPhoto.Location = new System.Drawing.Point(0, 0);
            this.tabPageCarPhoto.Name = "tabPageCarPhoto";
            this.tabPageCarPhoto.Size = new System.Drawing.Size(232, 284);
            this.tabPageCarPhoto.Text = "物品照片";
            // 
            // panelOthers
            // 
            this.panelOthers.AutoScroll = true;
            this.panelOthers.Controls.Add(this.labelNoPhoto4);
            this.panelOthers.Controls.Add(this.labelNoPhoto3);
            this.panelOthers.Controls.Add(this.pictureBoxPhoto4);
            this.panelOthers.Controls.Add(this.textBox2);
            this.panelOthers.Controls.Add(this.pictureBoxPhoto3);
            this.panelOthers.Controls.Add(this.textBox3);
            this.panelOthers.Controls.Add(this.panel1);
            this.panelOthers.Controls.Add(this.panelBottom);
            this.panelOthers.Controls.Add(this.labelNoPhoto2);
            this.panelOthers.Controls.Add(this.pictureBoxPhoto2);
            this.panelOthers.Controls.Add(this.textBox1);
            this.panelOthers.Controls.Add(this.labelNoPhoto1);
            this.panelOthers.Controls.Add(this.pictureBoxPhoto1);
            this.panelOthers.Controls.Add(this.textBoxPhoto);
            this.panelOthers.Controls.Add(this.labelTitle);
            this.panelOthers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOthers.Location = new System.Drawing.Point(0, 0);
            this.panelOthers.Name = "panelOthers";
            this.panelOthers.Size = new System.Drawing.Size(232, 284);
            // 
            // labelNoPhoto4
            // 
            this.labelNoPhoto4.BackColor = System.Drawing.SystemColors.Info;
            this.labelNoPhoto4.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.labelNoPhoto4.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoPhoto4.Location = new System.Drawing.Point(140, 200);
            this.labelNoPhoto4.Name = "labelNoPhoto4";
            this.labelNoPhoto4.Size = new System.Drawing.Size(81, 17);
            this.labelNoPhoto4.Text = "暂 无 照 片";
            this.labelNoPhoto4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelNoPhoto3
            // 
            this.labelNoPhoto3.BackColor = System.Drawing.SystemColors.Info;
            this.labelNoPhoto3.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.labelNoPhoto3.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoPhoto3.Location = new System.Drawing.Point(21, 200);
            this.labelNoPhoto3.Name = "labelNoPhoto3";
            this.labelNoPhoto3.Size = new System.Drawing.Size(81, 17);
            this.labelNoPhoto3.Text = "暂 无 照 片";
            this.labelNoPhoto3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxPhoto4
            // 
            this.pictureBoxPhoto4.BackColor = System.Drawing.SystemColors.Info;
            this.pictureBoxPhoto4.Enabled = false;
            this.pictureBoxPhoto4.Location = new System.Drawing.Point(121, 169);
            this.pictureBoxPhoto4.Name = "pictureBoxPhoto4";
            this.pictureBoxPhoto4.Size = new System.Drawing.Size(116, 79);
            // Stretched as after a capture: Mono draws no centred image larger than its box.
            this.pictureBoxPhoto4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Info;
            this.textBox2.Location = new System.Drawing.Point(120, 153);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(118, 110);
            this.textBox2.TabIndex = 136;
            // 
            // pictureBoxPhoto3
            // 
            this.pictureBoxPhoto3.BackColor = System.Drawing.SystemColors.Info;
            this.pictureBoxPhoto3.Enabled = false;
            this.pictureBoxPhoto3.Location = new System.Drawing.Point(3, 169);
            this.pictureBoxPhoto3.Name = "pictureBoxPhoto3";
            this.pictureBoxPhoto3.Size = new System.Drawing.Size(116, 79);
            this.pictureBoxPhoto3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.SystemColors.Info;
            this.textBox3.Location = new System.Drawing.Point(2, 153);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(118, 110);
            this.textBox3.TabIndex = 134;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.buttonDelPhoto1);
            this.panel1.Controls.Add(this.buttonCamera1);
            this.panel1.Controls.Add(this.buttonDelPhoto2);
            this.panel1.Controls.Add(this.buttonCamera2);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Location = new System.Drawing.Point(2, 128);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(235, 25);
            // 
            // buttonDelPhoto1
            // 
            this.buttonDelPhoto1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonDelPhoto1.Location = new System.Drawing.Point(58, 1);
            this.buttonDelPhoto1.Name = "buttonDelPhoto1";
            this.buttonDelPhoto1.Size = new System.Drawing.Size(59, 22);
            this.buttonDelPhoto1.TabIndex = 104;
            this.buttonDelPhoto1.Text = "删除";
            this.buttonDelPhoto1.Click += new System.EventHandler(this.buttonDelPhoto1_Click);
            // 
            // buttonCamera1
            // 
            this.buttonCamera1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonCamera1.Location = new System.Drawing.Point(0, 1);
            this.buttonCamera1.Name = "buttonCamera1";
            this.buttonCamera1.Size = new System.Drawing.Size(58, 22);
            this.buttonCamera1.TabIndex = 103;
            this.buttonCamera1.Text = "拍照";
            this.buttonCamera1.Click += new System.EventHandler(this.buttonCamera1_Click);
            // 
            // buttonDelPhoto2
            // 
            this.buttonDelPhoto2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonDelPhoto2.Location = new System.Drawing.Point(177, 1);
            this.buttonDelPhoto2.Name = "buttonDelPhoto2";
            this.buttonDelPhoto2.Size = new System.Drawing.Size(59, 22);
            this.buttonDelPhoto2.TabIndex = 100;
            this.buttonDelPhoto2.Text = "删除";
            this.buttonDelPhoto2.Click += new System.EventHandler(this.buttonDelPhoto2_Click);
            // 
            // buttonCamera2
            // 
            this.buttonCamera2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonCamera2.Location = new System.Drawing.Point(119, 1);
            this.buttonCamera2.Name = "buttonCamera2";
            this.buttonCamera2.Size = new System.Drawing.Size(58, 22);
            this.buttonCamera2.TabIndex = 99;
            this.buttonCamera2.Text = "拍照";
            this.buttonCamera2.Click += new System.EventHandler(this.buttonCamera2_Click);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.SystemColors.Control;
            this.label12.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.label12.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label12.Location = new System.Drawing.Point(138, 6);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(81, 12);
            this.label12.Text = "照片2";
            this.label12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.SystemColors.Control;
            this.label13.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.label13.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label13.Location = new System.Drawing.Point(19, 6);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(81, 12);
            this.label13.Text = "照片1";
            this.label13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.SystemColors.Control;
            this.panelBottom.Controls.Add(this.buttonDelPhoto4);
            this.panelBottom.Controls.Add(this.buttonCamera4);
            this.panelBottom.Controls.Add(this.buttonDelPhoto3);
            this.panelBottom.Controls.Add(this.buttonCamera3);
            this.panelBottom.Controls.Add(this.label9);
            this.panelBottom.Controls.Add(this.label8);
            this.panelBottom.Location = new System.Drawing.Point(2, 262);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(236, 25);
            // 
            // buttonDelPhoto4
            // 
            this.buttonDelPhoto4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonDelPhoto4.Location = new System.Drawing.Point(177, 2);
            this.buttonDelPhoto4.Name = "buttonDelPhoto4";
            this.buttonDelPhoto4.Size = new System.Drawing.Size(59, 22);
            this.buttonDelPhoto4.TabIndex = 104;
            this.buttonDelPhoto4.Text = "删除";
            this.buttonDelPhoto4.Click += new System.EventHandler(this.buttonDelPhoto4_Click);
            // 
            // buttonCamera4
            // 
            this.buttonCamera4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonCamera4.Location = new System.Drawing.Point(119, 2);
            this.buttonCamera4.Name = "buttonCamera4";
            this.buttonCamera4.Size = new System.Drawing.Size(58, 22);
            this.buttonCamera4.TabIndex = 103;
            this.buttonCamera4.Text = "拍照";
            this.buttonCamera4.Click += new System.EventHandler(this.buttonCamera4_Click);
            // 
            // buttonDelPhoto3
            // 
            this.buttonDelPhoto3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonDelPhoto3.Location = new System.Drawing.Point(58, 2);
            this.buttonDelPhoto3.Name = "buttonDelPhoto3";
            this.buttonDelPhoto3.Size = new System.Drawing.Size(59, 22);
            this.buttonDelPhoto3.TabIndex = 102;
            this.buttonDelPhoto3.Text = "删除";
            this.buttonDelPhoto3.Click += new System.EventHandler(this.buttonDelPhoto3_Click);
            // 
            // buttonCamera3
            // 
            this.buttonCamera3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonCamera3.Location = new System.Drawing.Point(0, 2);
            this.buttonCamera3.Name = "buttonCamera3";
            this.buttonCamera3.Size = new System.Drawing.Size(58, 22);
            this.buttonCamera3.TabIndex = 101;
            this.buttonCamera3.Text = "拍照";
            this.buttonCamera3.Click += new System.EventHandler(this.buttonCamera3_Click);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.SystemColors.Control;
            this.label9.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.label9.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label9.Location = new System.Drawing.Point(138, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(81, 12);
            this.label9.Text = "照片4";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.SystemColors.Control;
            this.label8.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label8.Location = new System.Drawing.Point(19, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 12);
            this.label8.Text = "照片3";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelNoPhoto2
            // 
            this.labelNoPhoto2.BackColor = System.Drawing.SystemColors.Info;
            this.labelNoPhoto2.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.labelNoPhoto2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoPhoto2.Location = new System.Drawing.Point(140, 66);
            this.labelNoPhoto2.Name = "labelNoPhoto2";
            this.labelNoPhoto2.Size = new System.Drawing.Size(81, 17);
            this.labelNoPhoto2.Text = "暂 无 照 片";
            this.labelNoPhoto2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxPhoto2
            // 
            this.pictureBoxPhoto2.BackColor = System.Drawing.SystemColors.Info;
            this.pictureBoxPhoto2.Enabled = false;
            this.pictureBoxPhoto2.Location = new System.Drawing.Point(121, 34);
            this.pictureBoxPhoto2.Name = "pictureBoxPhoto2";
            this.pictureBoxPhoto2.Size = new System.Drawing.Size(116, 79);
            this.pictureBoxPhoto2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Info;
            this.textBox1.Location = new System.Drawing.Point(120, 18);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(118, 110);
            this.textBox1.TabIndex = 82;
            // 
            // labelNoPhoto1
            // 
            this.labelNoPhoto1.BackColor = System.Drawing.SystemColors.Info;
            this.labelNoPhoto1.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular);
            this.labelNoPhoto1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelNoPhoto1.Location = new System.Drawing.Point(21, 66);
            this.labelNoPhoto1.Name = "labelNoPhoto1";
            this.labelNoPhoto1.Size = new System.Drawing.Size(81, 17);
            this.labelNoPhoto1.Text = "暂 无 照 片";
            this.labelNoPhoto1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBoxPhoto1
            // 
            this.pictureBoxPhoto1.BackColor = System.Drawing.SystemColors.Info;
            this.pictureBoxPhoto1.Enabled = false;
            this.pictureBoxPhoto1.Location = new System.Drawing.Point(3, 34);
            this.pictureBoxPhoto1.Name = "pictureBoxPhoto1";
            this.pictureBoxPhoto1.Size = new System.Drawing.Size(116, 79);
            this.pictureBoxPhoto1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // textBoxPhoto
            // 
            this.textBoxPhoto.BackColor = System.Drawing.SystemColors.Info;
            this.textBoxPhoto.Location = new System.Drawing.Point(2, 18);
            this.textBoxPhoto.Multiline = true;
            this.textBoxPhoto.Name = "textBoxPhoto";
            this.textBoxPhoto.Size = new System.Drawing.Size(118, 110);
            this.textBoxPhoto.TabIndex = 21;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.SystemColors.Control;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.Color.Red;
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(238, 18);
            this.labelTitle.Text = "物品照片";
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemLeft);
            this.mainMenu.MenuItems.Add(this.menuItemRight);
            // 
            // menuItemLeft
            // 
            this.menuItemLeft.Text = "LeftF1";
            this.menuItemLeft.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItemRight
            // 
            this.menuItemRight.Text = "RightF2";
            this.menuItemRight.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // FormArticle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 310);
            this.ControlBox = false;
            this.Controls.Add(this.tabControlArticle);
            this.Menu = this.mainMenu;
            this.Name = "FormArticle";
            this.Text = "物品信息";
            this.Load += new System.EventHandler(this.FormArticle_Load);
            this.Closed += new System.EventHandler(this.FormArticle_Closed);
            this.tabControlArticle.ResumeLayout(false);
            this.tabPageCarBasic.ResumeLayout(false);
            this.panelBasic.ResumeLayout(false);
            this.tabPageCarPhoto.ResumeLayout(false);
            this.panelOthers.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
