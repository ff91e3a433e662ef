/*
 * Renders a given string as a QR code PNG in the application's file folder. message builds a
 * unique GUID-named path and passes it to ToQRCode, which sets up the encoder, draws the bitmap
 * and saves it. On success message returns the path, otherwise a fixed failure text, so callers
 * tell the two outcomes apart by content.
 */
using System;
using System.Text;
using SelsaRio.KeyWinControl;
using System.Windows.Forms;
using log4net;

namespace SelsaRio.Logic
{
    public class _2weima
    {
        public _2weima(string QRCodeURL)
        {
           
        }
        public static string message(string QRCodeURL)
        {

            string ss = DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss");
            ss = ss.Replace("-", "");
            ss = ss.Replace(":", "");
            ss = ss.Replace(" ", "");
            string content = QRCodeURL;
            // Resolved only when a current HttpContext exists; outside a web request url stays null.
            string url = System.Web.HttpContext.Current != null ? System.Web.HttpContext.Current.Server.MapPath(@"images") : null;
            // The file folder under BaseDirectory must already exist; if it does not, the save
            // fails and message returns the failure text.
            string 服务器路径 =System.AppDomain.CurrentDomain.BaseDirectory +@"file\" + Guid.NewGuid().ToString()+ ".png";
            bool sucess = ToQRCode(content, 服务器路径);
            if (sucess)
            {
                return 服务器路径;
               
            }

            return "生成失败";
        }
        /// <summary>  
        /// 创建二维码  
        /// </summary>  
        /// <param name="str"></param>  
        /// <param name="filename"></param>  
        /// <returns></returns>  
        public static bool ToQRCode(string str, string filename)
        {
            ThoughtWorks.QRCode.Codec.QRCodeEncoder qrEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            qrEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;//编码模式  
            qrEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;//错误校正程度  
            qrEncoder.QRCodeVersion = 7; //版本
            qrEncoder.QRCodeScale = 4; //大小
            try
            {
                // Encoding.Default picks the bytes of the content, so non-ASCII text can encode
                // differently from machine to machine.
                System.Drawing.Bitmap btp = qrEncoder.Encode(str, System.Text.Encoding.Default);
                btp.Save(filename);
                return true;
            }
            catch (Exception)
            {
                // Any error while encoding or saving becomes false rather than an exception.
                return false;
            }
        }




    }
}
