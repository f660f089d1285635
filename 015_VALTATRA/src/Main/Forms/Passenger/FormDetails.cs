/*
 * Fills a read-only, three-tab passenger detail view from one stored record and opens its
 * full-size photo. The caller must set PaId and Tablename before the form loads, because the Load
 * handler passes them to Passengerbll.getPassengerinfo. The Load handler shows a wait cursor while
 * getpassengerinfo fills the boxes, and any error surfaces as a message box. The vehicle number
 * comes from PublicVar._CarCode rather than from the record. The photo path is built from PaId in
 * two places, which must stay in step.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using VALTATRA.Public;
using VALTATRA.Main.BLL;
using VALTATRA.Main.Model;
using Utils;

namespace VALTATRA.Main.Forms.Passenger
{
    public partial class FormDetails : Form
    {
        public FormDetails()
        {
            InitializeComponent();
        }

        private void FormDetails_Load(object sender, EventArgs e)
        {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // If getpassengerinfo throws, only the exception's message reaches this handler
                // and is shown, and the cursor is still restored.
                getpassengerinfo();
            }
            catch (Exception ex)
            {
                MsgBox.error(ex.Message);
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        private void menureturn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void getpassengerinfo()
        {
            Passengerinfo info = null;
            try
            {
                info = Passengerbll.getPassengerinfo(PaId, Tablename);
                // When no record is found, every box stays blank and no photo is loaded.
                if (info != null)
                {
                    this.txtname.Text = info.NAME;
                    // Any SEX value other than "1" shows as 女.
                    this.txtsex.Text = info.SEX == "1" ? "男" : "女";
                    if (info.NATION != "")
                    {
                        this.txtnation.Text = Passenger_Public.getNation(info.NATION);
                    }
                    this.txtbirthday.Text = Utils.DateTime.toLong(info.BIRTHDAY);
                    this.txtcardid.Text = info.CARDID;
                    this.txtregion.Text = VALTATRA.Public.Region.getNameById(info.REGION);
                    this.txtregaddress.Text = info.REGADDRESS;

                    //车辆信息
                    this.txtcarnum.Text = PublicVar._CarCode;
                    this.txtorderid.Text = Passengerbll.getOrderInfo(info.ORDERID);
                    this.txtorderdate.Text = Utils.DateTime.toLong(info.ORDERDATA);
                    // ORDERTIME must hold at least four characters: "0830" shows as "08:30", and
                    // anything shorter throws.
                    this.txtordertime.Text = info.ORDERTIME.Substring(0, 2) + ":" + info.ORDERTIME.Substring(2, 2);

                    this.txtcarsutname.Text = info.CARSUITENAME;
                    this.txtsuttel.Text = info.CARSUITETEL;

                    this.txtstarstion.Text = Passenger_Public.getStationName(info.STARTSTATION);
                    this.txtdeststion.Text = Passenger_Public.getStationName(info.DESTSTAION);
                    // TIMESPANDEST is split at "." into hours and minutes: "2.05" shows 2 and 5,
                    // because int.Parse drops the leading zero.
                    this.txttimespan.Text = int.Parse(Utils.Text.getBeforeStr(info.TIMESPANDEST, ".")).ToString();
                    this.txt_time.Text = int.Parse(Utils.Text.getBehindStr(info.TIMESPANDEST, ".")).ToString();
                    this.txtregtime.Text = Utils.DateTime.toLong(info.REGTIME);

                    this.txtisupload.Text = info.ISUPLOAD == "1" ? "已上传" : "未上传";
                    // For records that were never uploaded, the upload-time label and box are
                    // hidden instead of left empty.
                    if (info.ISUPLOAD == "1")
                    {
                        this.txtuploadtime.Text = Utils.DateTime.toLong(info.UPLOADTIME);
                    }
                    else
                    {
                        this.lbluploadtime.Visible = false;
                        this.txtuploadtime.Visible = false;
                    }

                    // PaId must be at least 21 characters long, since characters 13 through 20
                    // name the photo subfolder.
                    string imgFileName = PublicVar._AppPath + "\\photo\\person\\" + PaId.Substring(13, 8) + "\\" + PaId + ".jpg";
                    if (File.Exists(imgFileName))
                    {
                        picBoxPersonPhoto.Image = new Bitmap(new MemoryStream(File.ReadAllBytes(imgFileName)));
                    }
                    else
                    {
                        picBoxPersonPhoto.Image = new Bitmap(File.OpenRead(PublicVar._AppPath + "\\image\\nophoto.png"));
                    }
                }
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
            finally
            {
                info = null;
            }
        }

        private void FormDetails_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (picBoxPersonPhoto.Image != null)
            {
                picBoxPersonPhoto.Image.Dispose();
                picBoxPersonPhoto.Image = null;
            }
        }
        private void btnPhoto_Click(object sender, EventArgs e)
        {
            FormPersonPhoto frmPersonPhoto = new FormPersonPhoto();
            // The path is built the same way as in getpassengerinfo and is handed over whether or
            // not the file exists.
            frmPersonPhoto.photoFileName = PublicVar._AppPath + "\\photo\\person\\" + PaId.Substring(13, 8) + "\\" + PaId + ".jpg";
            frmPersonPhoto.ShowDialog();
            frmPersonPhoto.Dispose();
        }
    }
}
