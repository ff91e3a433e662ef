/*
 * Holds a virtual phone number, the real phone number linked to it and a status, all as strings.
 */
namespace SelsaRio.Entity.Phone
{
    public class SetingNumber
    {
        //由delphi上传回来的虚拟手机号
        public string cGUID { get; set; }
        //实际关联的手机号
        public string userRegisterPhone { get; set; }
        //状态
        public string status { get; set; }
    }
}
