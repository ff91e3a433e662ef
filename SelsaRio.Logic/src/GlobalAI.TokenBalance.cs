/*
 * Checks and spends an AI usage balance for this installation by posting small JSON bodies to a
 * remote HTTP service. Each request identifies the system by its GUID, which goes in the body and,
 * Base64-encoded, as the last argument to CreatePostHttpResponse. AIMoney reports whether the
 * balance is positive, AIBuy posts a token count, and AIBuyFail reports a failure; the three
 * methods share no state.
 */
using System;
using System.Text;
using SelsaRio.Entity;
using Newtonsoft.Json;
using System.Net.Security;
using Newtonsoft.Json.Linq;
namespace SelsaRio.Logic
{
    public partial class GlobalAI : BaseLogic
    {
        private bool AIMoney()
        {
            try
            {
                string url = "http://203.0.113.10:8087/ai/cost";
                string auth = GlobalView.GetSystemGuid();
                string param = "{\"cGUID\":\"" + auth + "\"}";
                string val = Key.JL.Connect.HttpsConnect.CreatePostHttpResponse(url, param, Encoding.UTF8, "POST", Convert.ToBase64String(Encoding.UTF8.GetBytes(auth)));
                try
                {
                    JObject o = JObject.Parse(val);
                    // Newtonsoft renders a JSON true as "True", so any other value gives false,
                    // and a missing meta.success throws into the catch, which also gives false.
                    if ("True".Equals(o["meta"]["success"].ToString()))
                    {
                        string value = o["data"].ToString();
                        // The data value must parse as an integer: "5" gives true, "0" or "-3"
                        // give false, and non-numeric text throws into the catch and returns
                        // false.
                        if (int.Parse(value) > 0)
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        private void AIBuyFail(string remark)
        {
            string url = "http://203.0.113.10:8087/ai/balance/cost/fail";
            string auth = GlobalView.GetSystemGuid();
            long lMin = 0;
            // The amount reported on failure is always 2 * 60 = 120, whatever count AIBuy was
            // given.
            lMin = 2 * 60;
            string param = "{\"cGUID\":\"" + auth + "\",\"allmin\":\"" + lMin + "\",\"remark\":\"" + remark + "\"}";
            string val = Key.JL.Connect.HttpsConnect.CreatePostHttpResponse(url, param, Encoding.UTF8, "POST", Convert.ToBase64String(Encoding.UTF8.GetBytes(auth)));
            try
            {
                JObject o = JObject.Parse(val);
                // The reply is parsed but its result is never used, and parse errors are caught,
                // so callers never learn whether the notice was accepted.
                if ("True".Equals(o["meta"]["success"].ToString()))
                {
                }
            }
            catch (Exception ex)
            {
            }
        }
        private bool AIBuy(int iToken)
        {
            try
            {
                string url = "http://203.0.113.10:8087/ai/balance/cost";
                string auth = GlobalView.GetSystemGuid();
                // iToken is sent as a quoted string under allmin, and only meta.success in the
                // reply decides the result.
                string param = "{\"cGUID\":\"" + auth + "\",\"allmin\":\"" + iToken.ToString() + "\"}";
                string val = Key.JL.Connect.HttpsConnect.CreatePostHttpResponse(url, param, Encoding.UTF8, "POST", Convert.ToBase64String(Encoding.UTF8.GetBytes(auth)));
                try
                {
                    JObject o = JObject.Parse(val);
                    if ("True".Equals(o["meta"]["success"].ToString()))
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
