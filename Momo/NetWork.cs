using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace Momo
{
    /// <summary>
    /// Requests to the Momo web server. Each answer is its JSON parsed into a dictionary: COUNT a
    /// number, STATUS a string ("200", "404"), ACCODE and LINK strings.
    /// </summary>
    static class NetWork
    {
        public static String HTTP_ROOT = ConfigurationManager.AppSettings["HTTP_ROOT"];
        public const String HTTP_API_URL = "api", HTTP_GO_URL = "go", HTTP_REGISTER_URL = "register";

        private static dynamic Parse(byte[] Answer)
        {
            return new JavaScriptSerializer().DeserializeObject(Encoding.UTF8.GetString(Answer));
        }

        private static dynamic Post(NameValueCollection Params)
        {
            using (WebClient Client = new WebClient())
            {
                return Parse(Client.UploadValues(HTTP_ROOT + HTTP_API_URL, Params));
            }
        }

        /// <summary>
        /// Throws when the request fails; the caller catches.
        /// </summary>
        public static dynamic GetCount(NameValueCollection Params)
        {
            return Post(Params);
        }

        /// <summary>
        /// The caller does not catch, so a failed request, or an answer without a STATUS string, is
        /// answered with STATUS "0", which it reports as a network problem.
        /// </summary>
        public static dynamic Login(String Login, String Password)
        {
            NameValueCollection Params = new NameValueCollection();
            Params.Add("signIn", "1");
            Params.Add("LOGIN", Login);
            Params.Add("PASSWORD", Password);
            try
            {
                dynamic Answer = Post(Params);
                // An answer without a STATUS string throws here, not in the caller.
                String Status = Answer["STATUS"];
                return Answer;
            }
            catch (Exception)
            {
                return new Dictionary<String, Object> { { "STATUS", "0" } };
            }
        }

        /// <summary>
        /// Sends the parameters and the picture as PNG in one multipart/form-data request. Throws
        /// when the request fails; the caller catches.
        /// </summary>
        public static dynamic Upload(Capture Image, NameValueCollection Params)
        {
            String Boundary = "----Momo" + DateTime.Now.Ticks.ToString("x");
            StringBuilder Head = new StringBuilder();
            foreach (String Key in Params.AllKeys)
            {
                Head.Append("--" + Boundary + "\r\nContent-Disposition: form-data; name=\"" + Key + "\"\r\n\r\n" + Params[Key] + "\r\n");
            }
            Head.Append("--" + Boundary + "\r\nContent-Disposition: form-data; name=\"PICTURE\"; filename=\"screen.png\"\r\nContent-Type: image/png\r\n\r\n");
            MemoryStream Body = new MemoryStream();
            byte[] Part = Encoding.UTF8.GetBytes(Head.ToString());
            Body.Write(Part, 0, Part.Length);
            Part = Image.GetPng();
            Body.Write(Part, 0, Part.Length);
            Part = Encoding.UTF8.GetBytes("\r\n--" + Boundary + "--\r\n");
            Body.Write(Part, 0, Part.Length);
            using (WebClient Client = new WebClient())
            {
                Client.Headers.Add(HttpRequestHeader.ContentType, "multipart/form-data; boundary=" + Boundary);
                return Parse(Client.UploadData(HTTP_ROOT + HTTP_API_URL, Body.ToArray()));
            }
        }
    }
}
