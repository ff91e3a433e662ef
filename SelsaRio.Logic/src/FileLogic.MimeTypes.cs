/*
 * Maps a file extension to a MIME type string and lowercases extensions for preview, then links
 * uploaded items to a candidate. bind_candidate strips "NV" from each uuidname, joins the results
 * into one comma-separated list and passes it to GlobalCandidate. It passes the list to a replace
 * call or an attach call, depending on is_replace, with the candidate id, a true flag and the
 * current user's id.
 */
using System;
using System.Web;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// Matching is case-sensitive: "jpg" gives "image/jpeg", but "JPG" reaches the default and
        /// gives "application/JPG". Unlisted extensions also fall through, so "csv" gives
        /// "application/csv". A null input reaches the default and yields "application/".
        /// </summary>
        private string Getmime(string strFileType)
        {
            string strOut;
            switch(strFileType)
            {
                case "acx":
                    strOut="application/internet-property-stream"; 
                    break;
                case "ai":
                    strOut = "application/postscript";   
                    break;
                case "avi":
                    strOut = "video/x-msvideo";   
                    break;
                case "aif":
                    strOut = "audio/x-aiff";   
                    break;
                case "bmp":
                    strOut = "image/bmp";   
                    break;
                case "bin":
                    strOut = "application/octet-stream";   
                    break;
                case "cat":
                    strOut = "application/vnd.ms-pkiseccat"; 
                    break;
                case "cdf":
                    strOut = "application/x-cdf";   
                    break;
                // doc and docx share one type, as do the xls family and the ppt pair below.
                case "doc":
                case "docx":
                    strOut = "application/msword";   
                    break;
                case "exe":
                    strOut = "application/octet-stream";   
                    break;
                case "htm":
                case "html":
                    strOut = "text/html";   
                    break;
                case "ico":
                    strOut = "image/x-icon";   
                    break;
                case "gif":
                    strOut = "image/gif";   
                    break;
                case "jpe":
                case "jpeg":
                case "jpg":
                case "peg":
                    strOut = "image/jpeg";   
                    break;

                // Several aliases share a single type here, such as the six MPEG extensions below,
                // which all map to "video/mpeg".
                case "mht":
                case "mhtml":
                    strOut = "message/rfc822";   
                    break;
                case "mp2":
                case "mp3":
                case "mpa":
                case "mpe":
                case "mpeg":
                case "mpg":
                    strOut = "video/mpeg";   
                    break;
                case "mp4":
                    strOut = "video/mp4";   
                    break;
                case "pdf":
                    strOut = "application/pdf";   
                    break;
                case "ppt":
                case "ppts":
                    strOut = "application/vnd.ms-powerpoint";   
                    break;
                case "rtf":
                    strOut = "application/rtf";   
                    break;
                case "ps":
                    strOut = "application/postscript";   
                    break;
                case "rtx":
                    strOut = "text/richtext";   
                    break;
                
                
                case "swf":
                    strOut = "application/x-shockwave-flash";   
                    break;
                case "txt":
                    strOut = "text/plain";   
                    break;
                case "wav":
                    strOut = "audio/x-wav";   
                    break;
                case "xls":
                case "xlsx":
                case "xla":
                case "xlc":
                case "xlm":
                case "xlt":
                case "xlw":
                    strOut = "application/vnd.ms-excel";   
                    break;
                case "zip":
                    strOut = "application/zip";   
                    break;
                case "png":
                    strOut = "image/png";   
                    break;
                default:
                    strOut = "application/"+strFileType;   
                    break;
            }
            return strOut;
        }
		
	
		  /// <summary>
		  /// Every input comes back lowercased, because the pdf and html cases assign the value
		  /// temp already holds. A null ext throws at ToLower.
		  /// </summary>
		  private string getPreviewExt(string ext){
			  ext=ext.ToLower();
			  string temp= ext;
			  switch(ext){
					case "pdf":
						temp= "pdf";
						break;
					case "html":
						temp= "html";
						break;
			  }
			  return temp;
		  } 
		
    

	/// <summary>
	/// data.uuidname must be enumerable as strings. For example, ["NV12","NV34"] builds "12,34,"
	/// and the Substring trims the trailing comma to give "12,34".
	/// </summary>
	public dynamic bind_candidate(dynamic data)
        {
		  string resume="";
		  foreach(string ret in data.uuidname)
		  {
                // Replace removes every "NV" occurrence in the string, not only a leading one.
                string ids = ret.Replace("NV","");
                resume += ids + ",";
		  }
            resume = resume.Substring( 0, resume.Length - 1);
     
		  // A true is_replace value takes the replace path; a false, missing or null flag adds the
		  // files as attachments.
		  if(data.is_replace!=null && Convert.ToBoolean(data.is_replace)){
			  GlobalCandidate.ReplaceResumeContent(data.candidate_id, resume,true,user.UserID);
		  }else{
			  GlobalCandidate.UpdateZPResumeInfoAnnexResumeID(data.candidate_id,resume,true,user.UserID);
		  }

            
            // The result is always built from true and an empty object once either GlobalCandidate
            // call returns.
            return new bl<bool, object>(true, new { });
        }
 
 }
}
