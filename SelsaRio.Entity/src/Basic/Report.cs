 

/*
 * Declares an empty internal class and KPIRecoend, a bag of two string and two int properties.
 */
namespace SelsaRio.Entity.Basic
{
    class report_report
    {
    }
	 
 
   

   
    public class KPIRecoend
    {
        public string YM { get; set; }
        public int Cnt { get; set; }
        public int A0188 { get; set; }
        public string A0101 { get; set; }
    }

 

}
