// The agent that sends files to the program's FTP server.
using System;
using System.Net;

namespace Common.ServiceAgent
{
    public partial class FTPAgent
    {
        /// <summary>
        /// Uploads the bytes to strRemoteFilePath (which starts with "/") on the FTP server through WebClient.
        /// A failure throws, so the caller's handler shows its reason.
        /// </summary>
        public bool UploadFileToFTPFromWEBCLIENT(string strFTPServer, string strUserName, string strPassword, byte[] UploadData, string strRemoteFilePath)
        {
            string strServer = strFTPServer.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase) ? strFTPServer : "ftp://" + strFTPServer;
            using (WebClient objWebClient = new WebClient())
            {
                objWebClient.Credentials = new NetworkCredential(strUserName, strPassword);
                objWebClient.UploadData(strServer.TrimEnd('/') + strRemoteFilePath, WebRequestMethods.Ftp.UploadFile, UploadData);
            }
            return true;
        }
    }
}
