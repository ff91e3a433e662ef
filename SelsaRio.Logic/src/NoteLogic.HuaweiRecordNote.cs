/*
 * Writes the last entry of the request's content collection into column f1 of the huaweirecord_R_N
 * row with the matching id, and reports the outcome as an object with success and result flags.
 */
using System;
using System.Web;
using System.Web.Services;
using Key;
using BelteRix;
using MailBee.Pop3Mail;
using System.Runtime.Caching;
using ThoughtWorks.QRCode.Codec;
using System.Net.Mail;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.VisualBasic.CompilerServices;
#pragma warning disable 1591

namespace SelsaRio.Logic
{
	public partial class NoteLogic : BaseLogic
	{
        public object AddHuaweiRecordNote(dynamic data)
        {
            try
            {
                LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();
                String sql = "";

                String strid = "";
                // Each pass overwrites strid, so only the last element of content is stored.
                foreach (dynamic line in data.content)
                {
                    strid = (String)line;
                }
                if(data.status!=null)
                {
                    String status = data.status;
                }
                String id = data.id.ToString();
                // Single quotes are doubled so each value stays inside its SQL string literal,
                // e.g. O'Neil becomes O''Neil.
                sql = "update huaweirecord_R_N set f1='" + strid.Replace("'", "''") + "' where id='" + id.Replace("'", "''") + "'";
                
                db.ExecuteNonQuery(sql);
                return new { success = true, result = true };
            }
            catch (Exception ex)
            {
                // Any exception, including a runtime binding failure when data has no id or
                // content member, gives both flags false.
                return new { success = false, result = false };
            }
        }
	}
}
