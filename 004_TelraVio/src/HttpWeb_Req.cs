/*
 * Sends a multipart/form-data POST and returns the response body as text. HttpPost makes a random
 * boundary, GetMultipartFormData serialises the parameters into one byte array, and PostForm sends
 * it with AuthToken, AuthSign and FileComputeHash headers. FileParameter values become file parts
 * with raw bytes; any other value is written through string formatting.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;

namespace TelraVio
{
    public class HttpWeb_Req
    {
        /// <summary>
        /// A null FileName falls back to the field name and a null ContentType to
        /// application/octet-stream when the form is built.
        /// </summary>
        public class FileParameter
        {
            public byte[] File { get; set; }
            public string FileName { get; set; }
            public string ContentType { get; set; }
            public FileParameter(byte[] file) : this(file, null) { }
            public FileParameter(byte[] file, string filename) : this(file, filename, null) { }
            public FileParameter(byte[] file, string filename, string contenttype)
            {
                File = file;
                FileName = filename;
                ContentType = contenttype;
            }
        }
        /// <summary>
        /// Used for every boundary, header and text part.
        /// </summary>
        Encoding encoding = Encoding.UTF8;
        /// <summary>
        /// Sets ServicePointManager.SecurityProtocol, which is process-wide and affects every later
        /// request. The body is echoed to the console and returned; an error status from the server
        /// surfaces as a WebException from GetResponse.
        /// </summary>
        public string HttpPost(string postUrl, Dictionary<string, object> postParameters, string lcToken, string lcUplodAuthSign, string lcSha256HashedFileData, string lcFileName)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;  
            // The N format gives 32 hex digits after ten dashes, a boundary not expected to occur
            // inside the data.
            string formDataBoundary = string.Format("----------{0:N}", Guid.NewGuid());
            string contentType = "multipart/form-data; boundary=" + formDataBoundary;

            byte[] formData = GetMultipartFormData(postParameters, formDataBoundary);

            using (var response = PostForm(postUrl, contentType, formData, lcToken, lcUplodAuthSign, lcSha256HashedFileData, lcFileName))
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                var str = reader.ReadToEnd();
                Console.WriteLine(str);
                return str;
            }
        }

        /// <summary>
        /// WebRequest.Create returns a different request type for non-HTTP schemes, which the cast
        /// turns into null. ContentLength must equal the bytes written, or the request fails.
        /// </summary>
        private static HttpWebResponse PostForm(string postUrl, string contentType, byte[] formData, string lcToken, string lcUplodAuthSign, string lcSha256HashedFileData, string lcFileName)
        {
            HttpWebRequest request = WebRequest.Create(postUrl) as HttpWebRequest;

            if (request == null)
            {
                throw new NullReferenceException("request is not a http request");
            }

            // Set up the request properties.

            request.Method = "POST";
            request.ContentType = contentType;
            request.CookieContainer = new CookieContainer();
            request.ContentLength = formData.Length;

            // Send the form data to the request.

            request.Headers.Add("Content", "multipart/form-data");   
            request.Headers.Add("AuthToken", lcToken);
            request.Headers.Add("AuthSign", lcUplodAuthSign);
            request.Headers.Add("FileComputeHash", lcSha256HashedFileData);
          

            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(formData, 0, formData.Length);
                requestStream.Close();
            }

            return request.GetResponse() as HttpWebResponse;
        }

        private byte[] GetMultipartFormData(Dictionary<string, object> postParameters, string boundary)
        {
            Stream formDataStream = new System.IO.MemoryStream();
            // Each part ends without a line break, so every part after the first starts with a
            // CRLF before its delimiter.
            bool needsCLRF = false;

            foreach (var param in postParameters)
            {
                // Add a CRLF between parameters.
                // Skip it on the first parameter, add it to subsequent parameters.
                if (needsCLRF)
                    formDataStream.Write(encoding.GetBytes("\r\n"), 0, encoding.GetByteCount("\r\n"));

                needsCLRF = true;

                if (param.Value is FileParameter)
                {
                    FileParameter fileToUpload = (FileParameter)param.Value;

                    // Add just the first part of this param, since we will write the file data directly to the Stream
                    string header = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: {3}\r\n\r\n",
                        boundary,
                        param.Key,
                        fileToUpload.FileName ?? param.Key,
                        fileToUpload.ContentType ?? "application/octet-stream");

                    formDataStream.Write(encoding.GetBytes(header), 0, encoding.GetByteCount(header));

                    // Write the file data directly to the Stream, rather than serializing it to a string.
                    formDataStream.Write(fileToUpload.File, 0, fileToUpload.File.Length);
                }
                else
                {
                    string postData = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}",
                        boundary,
                        param.Key,
                        param.Value);
                    formDataStream.Write(encoding.GetBytes(postData), 0, encoding.GetByteCount(postData));
                }
            }

            // Add the end of the request.  Start with a newline
            string footer = "\r\n--" + boundary + "--\r\n";
            // The closing delimiter carries two trailing dashes and ends the body.
            formDataStream.Write(encoding.GetBytes(footer), 0, encoding.GetByteCount(footer));

            // Dump the Stream into a byte[]
            formDataStream.Position = 0;
            // The MemoryStream is rewound and copied whole into an array of its exact length.
            byte[] formData = new byte[formDataStream.Length];
            formDataStream.Read(formData, 0, formData.Length);
            formDataStream.Close();       

            return formData;
        }

    }
}
