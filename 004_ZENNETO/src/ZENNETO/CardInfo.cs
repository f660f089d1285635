/*
 * Holds the text values read from one ID card so the main window can show them, with every field
 * public and starting as an empty string.
 */
namespace ZENNETO
{
    /// <summary>
    /// ประเภท Class เก็บผลลัพธ์ขากการอ่าน ID Card
    /// </summary>
    public class CardInfo
    {
        /// <summary>
        /// เลขประจำตัวบัตร Smart Card
        /// </summary>
        public string id;

        /// <summary>
        /// ชื่อ-สกุลภาษาไทย
        /// </summary>
        public string name;

        /// <summary>
        /// รหัส เพศ
        /// </summary>
        public string sexCode;

        /// <summary>
        /// เพศ
        /// </summary>
        public string sex;

        /// <summary>
        /// วัน/เดือน/ปี ที่เกิด
        /// </summary>
        public string birthday;

        /// <summary>
        /// รหัส สัญชาติ
        /// </summary>
        public string nationCode;

        /// <summary>
        /// สัญชาติ
        /// </summary>
        public string nation;

        /// <summary>
        /// ที่อยู่ตาม Smart Card
        /// </summary>
        public string address;

        /// <summary>
        /// สังกัด
        /// </summary>
        public string dept;

        /// <summary>
        /// วันเริ่มต้นบัตร
        /// </summary>
        public string startDate;

        /// <summary>
        /// วันหมดอายุของบัตร
        /// </summary>
        public string endDate;

        /// <summary>
        /// Constructor
        /// </summary>
        public CardInfo()
        {
            // Every field starts as an empty string rather than null, so reading a field that has
            // not yet been filled from a card gives empty text.
            id = "";
            name = "";
            sexCode = "";
            sex = "";
            birthday = "";
            nationCode = "";
            nation = "";
            address = "";
            dept = "";
            startDate = "";
            endDate = "";
        }
    }
}
