using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Net.Mail;
using MailBee.Mime;
using MailBee.SmtpMail;
using System.Security.Cryptography;
using Common;
using Key.DataAccess;
using SelsaRio.Entity.PanelModel;
using SelsaRio.KeyWinControl;
using KeyData.ListData;
using KeyData.TableHandle;
using KeyLogic.ClosetTools;
using KeyLogic.AttendTime;
using KeyLogic.ControlTool;
using KeyData.Visitor;
using KeyData.FormEntity;
using SelsaRio.UI.Model;
using KeyData.AgencyData;
using KeyData.EneterpriseData;
using KeyData.GeneralData;
using KeyLogic.Right;
using KeyLogic.RecipientLogic;
using KeyLogic.InformationSystem;
using KeyLogic.FileModule;
using KeyData.XMLData;
using KeyData.XPathData;
using KeyData.DataHandle;
using KeyData.PrintForm;
using KeyData.ASMXData;
using KeyData.UIModel;
using ComputerAgeEntity.FoodAndDrug;
using System.Reflection.Emit;
using KeyForm;
using NetEntity.LeaveForm;
using NetEntity;
using KeyData.CookBook;
using KeyWinControl;
using KeyLogic;
using NetEntity.RentForm;
using System.Web.UI.WebControls;
using KeyData.ProjectMagtData;
using KeyData.OmissionForm;
using ScreenFramework;
using Tesseract;
using System.Web.Security;
using Aspose.Cells;
using DataTable = System.Data.DataTable;
using SelsaRio.Core;
using KeyLogic.UI;
using KeyData.Accessories;
using KeyData.BussManage;
using KeyPost;


namespace SelsaRio.Logic
{
    /// <summary>
    /// Static helper that encodes text to Base64; despite the method name, the result is only
    /// encoded, not encrypted, and anyone can decode it.
    /// </summary>
    public class Base64Util
    {
        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Base64Encrypt(string str)
        {
            // UTF-8 makes non-ASCII text round-trip; "é" becomes two bytes, encoded as "w6k=". A
            // null str makes GetBytes throw.
            byte[] encbuff = System.Text.Encoding.UTF8.GetBytes(str);
            return Convert.ToBase64String(encbuff);
        }

    }
}
