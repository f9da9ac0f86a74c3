/*
 * Builds and sends multipart/form-data POST requests, optionally streaming one file after the form
 * fields, and downloads files over GET with progress events. DoPostRequest first sets a per-thread
 * boundary suffix that the static Compose helpers read, so they only produce the matching boundary
 * after that step on the same thread. The body goes out as encoded field parts, then raw file
 * bytes, then the closing boundary, with Content-Length set to their sum beforehand. The reply is
 * read whole and accepted only by IsResponseSuccess; failures surface as a DoPostRequestException.
 * DownloadFileBinary reports its states through ProgressChanged and polls IsCancel between chunks.
 */
using System;
using System.Text;
using System.IO;
using System.Net;
using NLog;
using ZalmeLin.Framework.CommonUtils;

using System.Collections.Specialized;
using System.Threading;
using System.Web;

namespace ZalmeLin.Framework
{
	public class HttpRequestEx
    {
        #region Constants

        /// <summary>
        /// Success markers: IsResponseSuccess upper-cases the reply, then requires it to contain
        /// ResponseGoodSign and not contain ResponseBadSign.
        /// </summary>
        protected static readonly string ResponseGoodSign = "OK";
        protected static readonly string ResponseBadSign = "HTML";
        /// <summary>
        /// Fixed prefix of the multipart boundary; GetContentDelimiter appends the per-thread hex
        /// tick suffix, and each part separator puts CONTENT_DELIMITER_PREFIX in front of that.
        /// </summary>
        protected static readonly string CONTENT_DELIMITER = "-----------------------------";
        protected static readonly string CONTENT_DELIMITER_PREFIX = "--";

        // constant values
        protected static readonly string MULTIPART_CONTENT_TYPE = "multipart/form-data; boundary=";
        protected static readonly string CONTENT_DISPOSITION = "Content-Disposition: form-data; name=";
        protected static readonly string BREAKE_LINE = "\r\n";
        protected static readonly string CONTENT_TYPE = "Content-Type: ";
        protected static readonly string FILE_CONTENT_TYPE_DEFAULT = "application/octet-stream";
        protected static readonly string FILE_CONTENT_TYPE_ZIP = "application/x-zip-compressed";
        protected static readonly string ZIP_FILE_EXTENTION = ".zip";
        protected static readonly string POST_REQUEST_NAME = "POST";
        /// <summary>
        /// Chunk size in bytes, both for copying the uploaded file into the request stream and for
        /// copying the download into the local file.
        /// </summary>
        protected static readonly int BUFF_LENGTH = 8192;

        #endregion

        private static Logger Logger = LogUtils.GetEnabledLoggerFor( typeof( HttpRequestEx ) );

        #region StaticPart

        /// <summary>
        /// Request timeout in milliseconds for WebRequest.Timeout: 5*60*1000 = 300000, five
        /// minutes.
        /// </summary>
        int Timeout
        {
            get
            {
                return 5*60*1000;
            }
        }
		/// <summary>
		/// Reads the whole body into an array. With a known Content-Length the buffer has that size
		/// and reading stops when Read returns 0, which includes the zero-count read once the
		/// buffer is full. With ContentLength -1 the buffer starts at 64 KiB, grows by 64 KiB
		/// whenever it fills, and is trimmed at the end: a 70000-byte body fills 65536, grows to
		/// 131072, takes 4464 more, and is copied into a 70000-byte array.
		/// </summary>
		public static byte[] GetResponseAsBytes( WebResponse response )
		{
			int offset = 0;
			long streamLength = response.ContentLength;

			bool unknownLength = false;
			if( streamLength == -1 )
			{
				unknownLength = true;
				streamLength = 65536;
			}

			byte[] resultBytes = new byte[ streamLength ];

			// Get Response Stream and store in byte buffer:
			Stream responseStream = response.GetResponseStream();

			do
			{
				// Fill buffer:
				int bytesRead = responseStream.Read( resultBytes, offset, (int)( streamLength - offset ) );

				// Make sure we read some data:
				if( bytesRead == 0 )
				{
					break;
				}

				// Increment total bytes processed:
				offset += bytesRead;

				// Resize resultBytes if stream length is unknown:
				if( unknownLength && offset == streamLength )
				{
					// Growth happens only when the buffer is exactly full; the copy keeps the
					// offset bytes already read.
					streamLength += 65536;

					byte[] tempResultBytes = new byte[streamLength];
					
					Buffer.BlockCopy( resultBytes, 0, tempResultBytes, 0, offset );

					resultBytes = tempResultBytes;
				}
			} 
			while( true );

			// Close the responseStream:
			responseStream.Close();

			// Resize resultBytes to content size:
			if( unknownLength )
			{
				// Cuts off the unused tail of the last 64 KiB block. A known-length buffer is
				// returned at its Content-Length size.
				byte[] tempResultBytes = new byte[offset];
				Buffer.BlockCopy( resultBytes, 0, tempResultBytes, 0, offset );
				resultBytes = tempResultBytes;
			}		

			return resultBytes;
		}
		/// <summary>
		/// Decodes the complete body as UTF-8. It serves both normal replies and the error body of
		/// a WebException.
		/// </summary>
		public static string GetResponseAsString( WebResponse response )
		{
			// Get the response in a char array
			byte[] responseBuffer = GetResponseAsBytes( response );
			// Save 
            string logStr = string.Empty;
            logStr += new string( Encoding.UTF8.GetChars( responseBuffer ) );
            return logStr;
		}
        #endregion
	
        
        #region Server Response Progress EVENT

        /// <summary>
        /// Backing delegate for ProgressChanged. OnProgressChanged invokes it synchronously on the
        /// thread running the download.
        /// </summary>
        FileSynchronizedEventHandler OnServerResponseProgressChangedEvent;

        /// <summary>
        /// Raised when value changed
        /// </summary>
        public event FileSynchronizedEventHandler ProgressChanged
        {
            // Subscription changes are serialized on this instance's monitor.
            add
            {
                lock (this)
                {
                    OnServerResponseProgressChangedEvent += value;
                }             
            }
            remove
            {
                lock (this)
                {
                    OnServerResponseProgressChangedEvent -= value;
                }             
            }
        }
       
        #endregion


        #region Data Members

        /// <summary>
        /// Cancel flag for DownloadFileBinary. It is reset to false when a download starts and
        /// checked before each chunk is written, so setting IsCancel from another thread stops the
        /// loop at the next chunk.
        /// </summary>
        bool isCancel = false;

        #endregion

        #region Properties

        public bool IsCancel
        {
            get { return isCancel; }
            set { isCancel = value; }
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Per-thread boundary suffix. DoPostRequest stores the current ticks in hex here, so posts
        /// on different threads keep their own boundaries. On a thread that has not posted yet it
        /// is null, and the boundary is just CONTENT_DELIMITER.
        /// </summary>
        [ThreadStatic]
        protected static string DoPostRequestTicks = null;

        protected static string GetContentDelimiter()
        {
            return CONTENT_DELIMITER + DoPostRequestTicks;
        }

        protected static string GetContentType()
        {
            return MULTIPART_CONTENT_TYPE + GetContentDelimiter();
        }
        /// <summary>
        /// One text field part: separator line, Content-Disposition with the quoted name, a blank
        /// line, then the value and CRLF. The name and value are inserted as given.
        /// </summary>
        protected static string ComposeParamWithValue( string paramName, string paramValue )
        {
            return CONTENT_DELIMITER_PREFIX + GetContentDelimiter() + BREAKE_LINE +
                string.Format( "{0}\"{1}\"", CONTENT_DISPOSITION, paramName ) + BREAKE_LINE +
                BREAKE_LINE +
                paramValue + BREAKE_LINE;
        }
        /// <summary>
        /// Header of the file part. The filename sent is the absolute local path from
        /// Path.GetFullPath, and the Content-Type line comes from GetFileContentType. It ends with
        /// a blank line so the raw file bytes follow directly.
        /// </summary>
        protected static string ComposeFileSection( string fileParamName, string fullFileName )
        {
            return CONTENT_DELIMITER_PREFIX + GetContentDelimiter() + BREAKE_LINE +
                string.Format( "{0}\"{1}\"; filename=\"", CONTENT_DISPOSITION, fileParamName ) +
                Path.GetFullPath(fullFileName) +
                "\"" + BREAKE_LINE +
                GetFileContentType( fullFileName ) + BREAKE_LINE +
                BREAKE_LINE;
        }
        /// <summary>
        /// Returns a whole header line. An existing .zip file gets the zip type and any other
        /// existing file gets octet-stream. A missing file yields an empty string, which leaves an
        /// empty line in the part header.
        /// </summary>
        protected static string GetFileContentType(string fullFileName)
        {
            if (File.Exists(fullFileName))
            {
                if (IsZipArchive(fullFileName))
                {
                    return CONTENT_TYPE + FILE_CONTENT_TYPE_ZIP;
                }
                else
                {
                    return CONTENT_TYPE + FILE_CONTENT_TYPE_DEFAULT;
                }
            }
            else
            {
                return "";
            }
        }
        protected static bool IsZipArchive(string fullFileName)
        {
            if (!ObjectUtils.NotEmpty(fullFileName))
            {
                return false;
            }
            // Case-insensitive extension check: "Data.ZIP" matches, but "data.zip.bak" does not,
            // because its extension is ".bak".
            return (Path.GetExtension(fullFileName).ToLower() == ZIP_FILE_EXTENTION.ToLower());
        }

        /// <summary>
        /// Adds one part per form field in the collection's key order, then the file header
        /// whenever fileParamName is non-empty; that check does not look at whether the file
        /// exists. A key with several values is sent once, with the values comma-joined as
        /// NameValueCollection returns them.
        /// </summary>
        protected static string ComposePostRequestBody( string fileParamName, string fileName, NameValueCollection param )
        {
            string body = "";
            foreach( string key in param.Keys )
            {
                body += ComposeParamWithValue( key, param[key] );
            }
            if ( ObjectUtils.NotEmpty( fileParamName ) )
            {
                body += ComposeFileSection( fileParamName, fileName );
            }

            return body;
        }
        /// <summary>
        /// Closing delimiter: a CRLF that ends the last part's data, then the prefix, boundary and
        /// prefix again, then CRLF.
        /// </summary>
        private static string GetEndOfRequestBody()
        {
            return BREAKE_LINE // assume to be:   "data \r\n"
                + CONTENT_DELIMITER_PREFIX + GetContentDelimiter() + CONTENT_DELIMITER_PREFIX + BREAKE_LINE;
                                                                    // ^^^^^^^ \r\n
        }


        /// <summary>
        /// Field-only post: the null file arguments make hasFile false, and ComposePostRequestBody
        /// adds no file part.
        /// </summary>
        public string DoPostRequest( IInternetConnector internetConnector, string address, NameValueCollection param )
        {
            return DoPostRequest( internetConnector, address, null, null, param );
        }

        public string DoPostRequest( IInternetConnector internetConnector,
                                     string address,
                                     string fileParamName,
                                     string fileName,
                                     NameValueCollection param )
        {
            const bool HAS_FILE_YES = true;
            // A file is sent only when both names are non-empty and the file exists at this
            // moment. Otherwise no file bytes are sent or counted.
            bool hasFile = !ObjectUtils.IsEmpty( fileParamName ) &&
                           !ObjectUtils.IsEmpty( fileName ) &&
                           HAS_FILE_YES == File.Exists( fileName );
            
			// Must run before GetContentType and the Compose helpers, so the Content-Type header
			// and every part use the same boundary on this thread.
			DoPostRequestTicks = DateTime.Now.Ticks.ToString("x");
            
            try
            {
                Logger.Info("DoPostRequest address {0}", address);

                WebRequest webRequest = internetConnector.CreateWebRequest(address);

                webRequest.ContentType = GetContentType();
                webRequest.Method = POST_REQUEST_NAME;
                webRequest.Timeout = Timeout;

                byte[] requestBodyInBytes = null;
                byte[] endOfRequestInBytes = null;
                long fileLength = long.MaxValue;
                
                if (hasFile)
                {
                    requestBodyInBytes = Encoding.UTF8.GetBytes(
                        ComposePostRequestBody(fileParamName, fileName, param));

                    // Resolved after the body is composed. ComposeFileSection resolves the same
                    // path itself, so the header and the opened file name the same absolute file.
                    fileName = Path.GetFullPath(fileName); // Get the absolute path

                    FileInfo fi = new FileInfo(fileName);
                    fileLength = fi.Length;
                }
                else
                { // No file specified
                    fileLength = 0;
                    requestBodyInBytes = Encoding.UTF8.GetBytes(
                        ComposePostRequestBody(fileParamName, fileName, param));
                }
                // The boundary is ASCII text plus hex digits, so this ASCII encoding gives the
                // same bytes UTF-8 would.
                endOfRequestInBytes = Encoding.ASCII.GetBytes( GetEndOfRequestBody() );

                // Mirror of every byte written to the request, used only for the debug dump below.
                MemoryStream postMemStream = new MemoryStream();
            {
                    Stream stream = null;
                    FileStream fs = null;

                try
                {
                    // Content-Length must be set before GetRequestStream. For example, a 200-byte
                    // field body, a 1000-byte file and a 50-byte closing delimiter give 1250. The
                    // file length comes from FileInfo above, so the file must keep that size until
                    // it is streamed.
                    webRequest.ContentLength = fileLength +
                                                    requestBodyInBytes.Length +
                                                    endOfRequestInBytes.Length;
                    
                        using ( stream = webRequest.GetRequestStream() )
                        {
                    
                            stream.Write(requestBodyInBytes, 0, requestBodyInBytes.Length);
                            
                            postMemStream.Write(requestBodyInBytes, 0, requestBodyInBytes.Length);
                            if (hasFile)
                            {		// If there are files to send, open an FileStream on the file
                                
                                using ( fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read ) )
                                {
									// get the file length, in bytes
									fileLength = fs.Length;
                                    Logger.Debug("Content length {0}", webRequest.ContentLength);
                                    // The buffer holds the smaller of 8192 and the file length, so
                                    // a 3000-byte file gets a 3000-byte buffer. An empty file gets
                                    // an empty buffer, and the loop ends on its first read.
                                    byte[] buff = new byte[Math.Min(BUFF_LENGTH, (int)fileLength)];
                            
                                    int bytes_read = 0;
                                    do
                                    {
                                        bytes_read = fs.Read(buff, 0, buff.Length);
                                        if (0 < bytes_read)
                                        {
                                            stream.Write(buff, 0, bytes_read);
                                            postMemStream.Write(buff, 0, bytes_read);
                                        }

                                    } while (0 < bytes_read);

                                    fs.Close();
                                }
                            }

                            // The closing delimiter follows the file bytes directly, and its
                            // leading CRLF separates them from the final boundary line.
                            stream.Write( endOfRequestInBytes, 0, endOfRequestInBytes.Length);
                            stream.Flush();
                            postMemStream.Write(endOfRequestInBytes, 0, endOfRequestInBytes.Length);
                        }

                } 
				finally
				{
					if (null != fs && fs.CanWrite)
					{
						fs.Close();
					}

					if( stream != null && stream.CanWrite )
					{
						stream.Close();
					}
				}
                }

            {
                // Debug dump of the mirrored request, decoded as ASCII.
                long postRequestLength = postMemStream.Length;
                // debug info
                const int DEFAULT_BUFFER_LENGTH = 1024; // 1 kB 
                int loggedBuffLen = (int)Math.Max(postRequestLength, DEFAULT_BUFFER_LENGTH);
                byte[] postRequestData = new byte[loggedBuffLen];
                postMemStream.Seek( 0, SeekOrigin.Begin );
                postMemStream.Read( postRequestData, 0, postRequestData.Length );
                string postRequestStr = Encoding.ASCII.GetString( postRequestData );
                Logger.Debug("Post Request. Length in bytes {0}, dumped Length {1}. Post Request contnet {2} (ASCII)", 
                             postMemStream.Length, postRequestData.Length, postRequestStr );

            }
                // Get the response handle, we have no true response yet
                WebResponse webResponse = webRequest.GetResponse();
                HttpStatusCode httpResponseStatusCode;
                string responseWhole;
                try
                {
                    // If the response is not an HttpWebResponse, this cast throws and the general
                    // catch below wraps the exception.
                    httpResponseStatusCode = ((HttpWebResponse)webResponse).StatusCode;

                    Logger.Info("Status code is: {0}", httpResponseStatusCode);

                    responseWhole = GetResponseAsString(webResponse);
                    Logger.Info("Respose is: {0}", responseWhole);
                }
                finally
                {
                    // The response is closed even if reading or logging it throws.
                    webResponse.Close();
                }
                if (IsResponseSuccess(httpResponseStatusCode, responseWhole))
                {
                    return responseWhole;
                }
                else
                {
                    // This is thrown inside the try block, so the general catch below receives it
                    // and wraps it in another DoPostRequestException.
                    throw new DoPostRequestException(httpResponseStatusCode, responseWhole);
                }

            }
            catch (WebException ex)
            {
                // HTTP error statuses and transport failures arrive here. Any error body the
                // server sent is read so it can travel inside the exception.
                Logger.WarnException("DoPostRequest WebException", ex);
                string response = null;
			    response = GetResponseAsString( ex );
                Logger.Warn("Response is {0}", response);
                throw new DoPostRequestException(ex, response);
            }
            catch (Exception ex)
            {
                Logger.WarnException("DoPostRequest failed", ex);
                throw new DoPostRequestException(ex);
            }
        }

        /// <summary>
        /// download file
        /// </summary>
        /// <param name="localFile">local File</param>
        /// <param name="downloadUrl">url which will be downloaded</param>
        public void DownloadFileBinary(string localFile, string downloadUrl)
        {
            FileSynchronizeEventArgs args = null;
           
            HttpWebRequest webRequest = null;
            // Every download starts uncancelled, so a cancel set before this call has no effect.
            isCancel = false;
            
                args = new FileSynchronizeEventArgs();

                // The download creates its request with WebRequest.Create directly, not through an
                // IInternetConnector.
                webRequest = (HttpWebRequest)WebRequest.Create(downloadUrl);
                webRequest.Method = "GET";

				int cnt = 0;
                using( HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse() )
                {						
                    args.FileName = downloadUrl;
					// ContentLength is -1 when the server sends no length. Progress then stays 0
					// throughout the InProgress events.
					args.FileSize = webResponse.ContentLength;
					args.State = FileSynchronizeState.Start;
					args.Progress = 0;

                    OnProgressChanged(args);

                    using( Stream stream = webResponse.GetResponseStream() )
                    {
                        using( FileStream fs = new FileStream(localFile, FileMode.Create) )
                        {
                            byte[] buff = new byte[BUFF_LENGTH];

                            int bytes_read = stream.Read(buff, 0, buff.Length);
                            while( 0 < bytes_read )
                            {
                                // Checked after each read but before the write, so the chunk just
                                // read is discarded.
                                if (isCancel)
                                {
                                    // A fresh args object carries only the Cancel state; FileName,
                                    // FileSize and Progress keep their defaults.
                                    args = new FileSynchronizeEventArgs();
                                    args.State = FileSynchronizeState.Cancel;
                                    break;
                                }

                                fs.Write( buff, 0, bytes_read );
                                cnt += bytes_read;
                                
                                args.State = FileSynchronizeState.InProgress;
                                if (args.FileSize > 0)
                                {
                                    // Fraction of bytes received, e.g. 4096 of 16384 bytes gives
                                    // 0.25.
                                    args.Progress = (float)cnt/(float)(args.FileSize);
                                }

                                OnProgressChanged(args);

                                // Pauses 100 ms per chunk. With 8192-byte chunks the download is
                                // therefore held to about 80 KiB per second at most.
                                Thread.Sleep( 100 );

                                bytes_read = stream.Read(buff, 0, buff.Length);
                            }
                    
                            fs.Flush();
                            fs.Close();
                        }

                        stream.Close();
                    }
                }
                // The partial file is deleted only after the using blocks have closed it. The
                // Cancel event is raised after the delete.
                if (FileSynchronizeState.Cancel == args.State)
                {
                    File.Delete(localFile);
                    OnProgressChanged(args);
                    return;
                }
                // End is reported with Progress 1 whether or not FileSize was known.
                args.State = FileSynchronizeState.End;
                args.Progress = 1;

                OnProgressChanged(args);
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Raises the event synchronously. An exception from a handler propagates into the caller,
        /// such as the download loop.
        /// </summary>
        private void OnProgressChanged(FileSynchronizeEventArgs args)
        {
            if (null != OnServerResponseProgressChangedEvent)
            {
                OnServerResponseProgressChangedEvent(this, args );
            }
        }

       /// <summary>
       /// Accepts only status 200 and a non-null body that, once upper-cased, contains "OK" and no
       /// "HTML". For example, "ok" passes and "&lt;html&gt;OK&lt;/html&gt;" fails.
       /// </summary>
       private static bool IsResponseSuccess(HttpStatusCode statusCode, string response)
        {
            if (HttpStatusCode.OK != statusCode || null == response)
            {
                return false;
            }

            response = response.ToUpper();
            return response.IndexOf(ResponseGoodSign) > -1 && response.IndexOf(ResponseBadSign) < 0;
           
        }
		
		/// <summary>
		/// Returns the error body attached to a WebException, or null if there is none. A failed
		/// read is logged and does not replace the original error.
		/// </summary>
		private static string GetResponseAsString( WebException ex )
		{
			string responseStr = null;
			try
			{
				if (ex.Response != null)
				{
					responseStr = GetResponseAsString( ex.Response );
				}
			}
			catch (Exception e)
			{
				Logger.WarnException( "Cannot obtain response" , e);
			}
			return responseStr;
		}
        #endregion

    } // end class

    /// <summary>
    /// Event data that wraps a WebResponse, exposed read-only through the WebResponse property.
    /// </summary>
    public class ServerResponseEventArgs : EventArgs
    {
        private WebResponse response;
        public ServerResponseEventArgs (WebResponse response) 
        {
            this.response = response;
        }
        /// <summary>
        /// Service callback messages.
        /// </summary>        
        public WebResponse WebResponse
        {
            get	{ return response; }
        }
    }

}
