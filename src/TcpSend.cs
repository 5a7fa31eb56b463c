/*
 * Talks to a remote server in three ways: a raw TCP socket that Connect opens and SendCommand,
 * SendCmd and PostData write to; signed HTTP POSTs through SendPostCmd, whose JSON-like replies
 * the parsing methods split on colons and commas and read by fixed token position; and an HTTP
 * file download that OpenDownload starts and DoDownload advances one buffer per call. Results come
 * back as small status codes plus public fields (errormessage, bucket, strKey, intFileCount, the
 * guest fields), so callers read those fields after each call. A download needs OpenDownload
 * first, then repeated DoDownload calls until one returns zero or less.
 */
namespace WinCloudMusic
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using System.Net;
	using System.Net.Sockets;
	using System.Security.Cryptography;
	using System.IO;

	public class TcpSend
	{
		private string Server;
		private int Port;
		private Socket main_sock;
		private IPEndPoint main_ipEndPoint;
		/// <summary>
		/// Connect and SendCommand append to this text, while the reply parsers replace it
		/// outright.
		/// </summary>
		public string errormessage;
		/// <summary>
		/// Holds the last URL a reply parser extracted; GetSoftWareNewFile returns it, and a failed
		/// parse leaves the previous value in place.
		/// </summary>
		public string bucket;
		private int timeout;
		private string strDogNo;
		private string strUserName;
		private string strDogPass;
		public string strTelePhone;
		public string strAddress;
		public string strGuestName;
		private bool HasDoubleNetCard = false;
		/// <summary>
		/// Local address of the second network card; port 0 in the endpoint lets the system choose
		/// the outgoing port.
		/// </summary>
		private string strNetCardIP2 = string.Empty;
		private IPEndPoint local_ipEndPoint;
		/// <summary>
		/// Set by GetSoftwareVersion from the reply, or to zero when that reply cannot be read.
		/// </summary>
		public int intFileCount;
		public string strKey;
		/// <summary>
		/// Total size of the file being downloaded, including bytes already on disk when resuming.
		/// </summary>
		public long intFileLength;
		/// <summary>
		/// Open between OpenDownload and the DoDownload call that ends the transfer; DoDownload
		/// closes and nulls it on completion, cancel or error.
		/// </summary>
		private FileStream file;
		/// <summary>
		/// Checked at the start of each DoDownload call, so setting it stops the transfer on the
		/// next call, not in the middle of one.
		/// </summary>
		public bool bl_CancelDownLoad = false;
		/// <summary>
		/// Sum in seconds of the time spent reading each buffer during this download.
		/// </summary>
		public double bytes_time;
		private double download_speed;
		/// <summary>
		/// Bytes already in the local file when a resumed download started; zero for a fresh one.
		/// </summary>
		public long old_bytes_total;
		/// <summary>
		/// Bytes written during the current download only; OpenDownload resets it.
		/// </summary>
		public long bytes_total;

		/// <summary>
		/// Response body of the current download, read by DoDownload.
		/// </summary>
		private Stream stream;

		public double DownLoadSpeed
		{
			get { return download_speed; }
			set { download_speed = value; }
		}

		/// <summary>
		/// Reflects Socket.Connected, which only reports the state as of the socket's last
		/// operation, and is false once Disconnect has nulled the socket.
		/// </summary>
		public bool IsConnected
		{
			get
			{
				if (main_sock != null)
					return main_sock.Connected;
				else
					return false;
			}
		}

		public TcpSend(string _server, int _port)
		{
			Server = _server;
			Port = _port;	
			main_sock = null;
			main_ipEndPoint = null;
			timeout = 60000;
			errormessage = string.Empty;
			bucket = string.Empty;
		}

		/// <summary>
		/// Chooses the outgoing network card; IPAddress.Parse throws here if the second address is
		/// not a valid IP.
		/// </summary>
		public TcpSend(string _server, int _port, bool _HasDoubleNetCard, string _strNetCardIP2)
		{
			Server = _server;
			Port = _port;
			main_sock = null;
			main_ipEndPoint = null;
			timeout = 60000;
			errormessage = string.Empty;
			bucket = string.Empty;
			HasDoubleNetCard = _HasDoubleNetCard;
			strNetCardIP2 = _strNetCardIP2;
			if (!string.IsNullOrEmpty(_strNetCardIP2))
				local_ipEndPoint = new IPEndPoint(IPAddress.Parse(_strNetCardIP2), 0);
		}


		/// <summary>
		/// 加密狗用户管理服务器远程通讯初始化
		/// </summary>
		/// <param name="_server"></param>
		/// <param name="_port"></param>
		/// <param name="_strDogNo"></param>
		/// <param name="_strUserName"></param>
		/// <param name="_strDogPass"></param>
		public TcpSend(string _server, int _port, string _strDogNo, string _strUserName, string _strDogPass)
		{
			Server = _server;
			Port = _port;
			main_sock = null;
			main_ipEndPoint = null;
			timeout = 60000;
			errormessage = string.Empty;
			bucket = string.Empty;
			 
			strDogNo = _strDogNo;
			strDogPass = _strDogPass;
			strUserName = _strUserName;
		}

		/// <summary>
		/// 远程通讯失败处理函数
		/// </summary>
		private void Fail()
		{
			// Failure handling is only a disconnect; the next Connect builds a fresh socket.
			Disconnect();  //断开已经创建的套节字
		}

		/// <summary>
		/// 通讯协议信息发送函数
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		public void SendCommand(byte[] command)
		{
			try
			{
				// If the socket is missing or the send fails, the catch disconnects and appends
				// the exception text, so callers learn of failure through IsConnected and
				// errormessage rather than an exception.
				main_sock.Send(command, command.Length, SocketFlags.None);	//发送通讯协议信息	
			}
			catch (Exception e)	//捕获异常,异常采取自动断线重连的策略
			{
			try	//异常处理采取自动断线重连的策略
			{
				Disconnect();	//断线
				errormessage=errormessage+e.Message;
				return;
			}
			catch
			{
				// Runs only if Disconnect itself throws, releasing the socket directly.
				main_sock.Close();
				main_sock = null;
				main_ipEndPoint = null;			
			}		
		}
	}

		/// <summary>
		/// 断开当前己经建立的套节字函数
		/// </summary>
		public void Disconnect()
		{
			// Safe to call repeatedly: with no socket it does nothing.
			if (main_sock != null)  //套节字已经创建
			{
				main_sock.Close();  //关闭套节字
				main_sock = null;   //套节字资源清零
				main_ipEndPoint = null;   //网络接口资源清零
			}
		}

		/// <summary>
		/// 建立与云音乐服务器的连接
		/// </summary>
		/// <returns></returns>
		public bool Connect()
		{
			// A missing server is only noted; the DNS lookup below then throws and the catch
			// returns false.
			if (Server == null)
			{
				errormessage += "No server has been set.\r\n";
			}
			
			// An existing connected socket is reused as is; an unconnected one is closed and
			// replaced.
			if (main_sock != null)  //套节字已创建
			{
				if (main_sock.Connected)  //套节字已连接成功,则退出
					return true;
				main_sock.Close();  //关闭未连接成功的套节字
			}
			try
			{
				main_sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);  //创建套节字
				// Binding must happen before Connect so the connection leaves through the second
				// card.
				if (HasDoubleNetCard)
				{
					if (!string.IsNullOrEmpty(strNetCardIP2))
						main_sock.Bind(local_ipEndPoint);
				}
				// Uses the first address DNS returns for the server name.
				main_ipEndPoint = new IPEndPoint(System.Net.Dns.GetHostByName(Server).AddressList[0], Port);  //服务器地址及端口号
				 
					main_sock.Connect(main_ipEndPoint);  //远程连接服务器			
			}
			catch (Exception e)	//捕获异常,返回异常信息
			{
				errormessage = errormessage + e.Message;
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// MD5签名验证
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private string MD5Encrypt(string input)
		{
			// Hashes the UTF-8 bytes of the string; used to sign request parameters.
			return this.MD5Encrypt(input, new System.Text.UTF8Encoding());
		}
		private string MD5Encrypt(string input, Encoding encode)
		{
			MD5 md5 = new MD5CryptoServiceProvider();

			byte[] hashData = md5.ComputeHash(encode.GetBytes(input));

			StringBuilder sb = new StringBuilder(32);
			// Each hash byte becomes two lowercase hex digits, e.g. 0x0a gives "a" padded to "0a",
			// so 16 bytes yield 32 characters.
			for (int i = 0; i < hashData.Length; i++)
				sb.Append(hashData[i].ToString("x").PadLeft(2, '0'));
			return sb.ToString();
		}


		/// <summary>
		/// 登录系统(套节字通讯方式)，Get请求方式
		/// </summary>
		/// <param name="strPath"></param>
		/// <returns></returns>
		private string SendCmd(string strPath)
		{
			// Sends an HTTP/1.0 GET over the already connected socket and reads until the server
			// closes the connection.
			byte[] data = new byte[1024];
			StringBuilder sb = new StringBuilder();
			sb.Append("GET ").Append(strPath).Append(" HTTP/1.0\r\n");
			sb.Append("Content-Type: application/x-www-form-urlencoded\r\n");
			sb.Append("\r\n");
			Byte[] s = System.Text.Encoding.UTF8.GetBytes(sb.ToString());

			main_sock.Send(s);

			int read = 0;
			string strResult = string.Empty;

			do
			{
				// Receive returns 0 only when the server has closed its side, which ends the loop.
				read = main_sock.Receive(data);
				strResult = strResult + System.Text.Encoding.UTF8.GetString(data, 0, read);  //服务器反馈信息
			} while (read != 0);

			// The socket is closed but not nulled, so Connect must run again before any further
			// send.
			main_sock.Shutdown(SocketShutdown.Both);
			main_sock.Close();
			return strResult;
		}

		/// <summary>
		/// POST请求方式通讯函数
		/// </summary>
		/// <param name="postURL"></param>
		/// <param name="postString"></param>
		/// <returns></returns>
		public string PostData(string postURL, string postString)
		{
			// Signs the parameters by appending "&Signature=" and the MD5 of the unsigned
			// parameter string.
			string strSignature = MD5Encrypt(postString);
			postString = postString + "&Signature=" + strSignature;
			Uri urix = new Uri(postURL);

			//构造HTTP POST请求Raw数据  
			//几点注意：1. POST请求的唯一特点是，参数在body部分 2. 最后需要两个CRLF  
			String rawRequestData  =  "POST {0} HTTP/1.1\r\n";  
			rawRequestData         +=  "Host: {1}\r\n";  
			rawRequestData         +=  "User-Agent: Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.0)\r\n";  
			rawRequestData         +=  "Content-Type:application/x-www-form-urlencoded\r\n";  
			rawRequestData         +=  "Content-Length:{2}\r\n";  
			rawRequestData         +=  "Connection:close\r\n\r\n";  
			rawRequestData         +=  "{3}\r\n"; //参数在这里  
			// Content-Length is the UTF-8 byte count of the signed body, so multi-byte characters
			// count by encoded size, not by character count.
			rawRequestData         =  string.Format(rawRequestData, urix.PathAndQuery, urix.Host, Encoding.UTF8.GetByteCount(postString), postString);  
			byte[] by = Encoding.UTF8.GetBytes(rawRequestData);  
			//发送请求数据  
			main_sock.Send(by, by.Length, SocketFlags.None);  

			//读取服务器返回的数据  

			Byte[] receivedda = new byte[1024];  
			int read = 0;  
			string strResult = string.Empty;
        // Reading to end of stream relies on the "Connection:close" header, which makes the server
        // close the socket after its reply.
        do  
         {  
                 read = main_sock.Receive(receivedda);  
                 strResult = strResult + Encoding.UTF8.GetString(receivedda, 0, read);  
         }while(read!=0);  
        main_sock.Shutdown(SocketShutdown.Both);
        main_sock.Close();
        return strResult;  

		}

		/// <summary>
		/// POST请求方式通讯函数
		/// </summary>
		/// <param name="strUrl"></param>
		/// <param name="strParam"></param>
		/// <returns></returns>
		private string SendPostCmd(string strUrl, string strParam)
		{
			// Same signing as PostData, but sent with HttpWebRequest instead of the raw socket;
			// any exception yields the empty string, which callers turn into their failure result
			// through the IndexOf("{") check.
			string strSignature = MD5Encrypt(strParam);  //客户端参数签名
			strParam = strParam + "&Signature=" + strSignature;
			string strResult = string.Empty;
			try
			{
				// This setting is process-wide and affects every HttpWebRequest the program makes.
				ServicePointManager.DefaultConnectionLimit = 512;
				HttpWebRequest req = WebRequest.Create(strUrl) as HttpWebRequest;  //设定请求地址

				System.Text.Encoding encoding = System.Text.Encoding.UTF8;

				byte[] bs = encoding.GetBytes(strParam);  //获取请求参数结果

				req.Accept = "application/json";
				req.KeepAlive = false;  //不使用长连接
				req.Method = "POST";  //采用POST请求方式
				req.ContentType = "application/x-www-form-urlencoded";
				req.ContentLength = bs.Length;
				req.ProtocolVersion = new System.Version(1, 1);
				// Without this the request would wait for a "100 Continue" reply before sending
				// the body.
				req.ServicePoint.Expect100Continue = false; //Post请求后总会等待100响应，故此句使其不等·
				using (Stream reqStream = req.GetRequestStream())
				{
					reqStream.Write(bs, 0, bs.Length);
					reqStream.Close();
				}
				using (HttpWebResponse response = req.GetResponse() as HttpWebResponse)
				{
					using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream(), encoding))
					{
						strResult = reader.ReadToEnd();
					}
				}
				if (req != null)
				{
					req = null;
				}
				GC.Collect();
			}
			catch (Exception)
			{				
				return strResult;
			}
			return strResult;
		}

		/// <summary>
		/// 登录系统请求
		/// </summary>
		/// <param name="strPath"></param>
		/// <param name="strParam"></param>
		/// <returns></returns>
		public byte LoginNet(string strUrl, string strParam)  //Post请求方式
		{
			// Reads the login status as token 3 of the reply split on ':' and ','; for a reply
			// shaped like {"Code":1,"Count":1,...} the tokens are {"Code", 1, "Count", 1, so token
			// 3 is the value after the second key.
			try
			{
				byte bResult = 0;
				string strResult = SendPostCmd(strUrl, strParam);
				int Countpos = strResult.IndexOf("{");
				if (Countpos >= 0)
				{
					strResult = strResult.Substring(Countpos); //此时的strResult变量的值为:
					string[] strLen = strResult.Split(new char[] { ':', ',' });
					// Split always returns at least one token, so a reply too short for token 3
					// throws here and the catch returns 0.
					if (strLen.Length > 0)
					{
						switch (strLen[3])
						{
							case "1":
								errormessage = "用户名错误!";
								bResult = 1;
								break;
							case "2":
								errormessage = "密码错误!";
								bResult = 2;
								break;
							case "3":
								errormessage = "加密狗未注册!";
								bResult = 3;
								break;
							case "4":
								errormessage = "加密狗已经过期！";
								bResult = 4;
								break;
							case "5":
								errormessage = "你所购买的产品不在授权的区域内，因此无法提供云端服务，谢谢。";
								bResult = 5;
								break;
							// Status 6 is returned without setting errormessage.
							case "6":
								bResult = 6;
								break;
							case "7":
								errormessage = "签名未授权，无法访问接口。";
								bResult = 7;
								break;
							default:
								errormessage = "服务器没有响应，登录失败，请检查网络及服务器是否正常工作！";
								bResult = 0;
								break;
						}
						return bResult;
					}
					else
						return 0;
				}
				else
					return 0;
			}
			catch
			{				
				return 0;
			}
		}

		/// <summary>
		/// 打开文件下载
		/// </summary>
		/// <param name="filename"></param>
		public void OpenDownload(string filename)
		{
			// Uses the same string as the remote URL and the local path.
			OpenDownload(filename, filename, false);
		}

		/// <summary>
		/// 打开SW文件下载
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="resume"></param>
		public void OpenDownload(string filename, bool resume)
		{
			OpenDownload(filename, filename, resume);
		}

		/// <summary>
		/// 下载文本文件路径
		/// </summary>
		/// <param name="remote_filename"></param>
		/// <param name="localfilename"></param>
		public void OpenDownload(string remote_filename, string localfilename)
		{
			OpenDownload(remote_filename, localfilename, false);
		}

		/// <summary>
		/// 远程从云端服务器下载文件
		/// </summary>
		/// <param name="remote_filename"></param>
		/// <param name="local_filename"></param>
		/// <param name="resume"></param>
		public void OpenDownload(string remote_filename, string local_filename, bool resume)
		{
            // Counters are reset before either branch so speed and progress start fresh for each
            // download.
            bytes_total = 0;
            bytes_time = 0;
            old_bytes_total = 0;

			// Resumes only when asked and the local file already exists; otherwise the file is
			// created or truncated below.
			if (resume && File.Exists(local_filename))  //if an incomplete copy of the file exists, try to complete it 
			{
				try
				{
					file = new FileStream(local_filename, FileMode.Open);
				}
				catch (Exception ex)
				{
					file = null;
					throw new Exception(ex.Message);  //创建文件异常
				}
				// Appends after the existing bytes; that length becomes the range start for the
				// request.
				file.Seek(file.Length, SeekOrigin.Begin);
				old_bytes_total = file.Length;
                        
				ServicePointManager.DefaultConnectionLimit = 512;
				HttpWebRequest req = WebRequest.Create(remote_filename) as HttpWebRequest;
				req.KeepAlive = false;  //不使用长连接
				req.Method = "GET";  //采用GET请求方式
				req.ProtocolVersion = new System.Version(1, 1);
				// Asks the server for bytes from that offset onward, e.g. 1000 bytes on disk
				// requests byte 1000 to the end.
				req.AddRange((int)old_bytes_total);  //添加Byte数据流
				HttpWebResponse response;
				try
				{
					response = req.GetResponse() as HttpWebResponse;  //取得请求反馈信息
				}
				catch (Exception ex)
				{
					file.Close();
					file = null;
					throw new Exception(ex.Message);  //请求文件异常
				}
				// A reply without a positive Content-Length leaves intFileLength and stream as
				// they were.
				if (response.ContentLength > 0)
				{
					// Content-Length here covers only the requested range, so the bytes on disk
					// are added: 1000 on disk plus 4000 sent gives 5000.
					intFileLength = response.ContentLength + old_bytes_total;  //得到文件总长度
					stream = response.GetResponseStream();  //得到请求发送流 
					if (req != null)
						req = null;
					if (response != null)
						response = null;
					GC.Collect();
				}
			}
			else //otherwise, start from scratch
			{
				try
				{
					// FileMode.Create truncates any existing file of that name.
					file = new FileStream(local_filename, FileMode.Create);
					
					ServicePointManager.DefaultConnectionLimit = 512;
					HttpWebRequest req = WebRequest.Create(remote_filename) as HttpWebRequest;  //创建联接	
					req.KeepAlive = false;  //不使用长连接
					req.Method = "GET";  //采用GET请求方式
					req.ProtocolVersion = new System.Version(1, 1);
					HttpWebResponse response = req.GetResponse() as HttpWebResponse;  //取得反馈信息
					if (response.ContentLength > 0)
					{
						intFileLength = response.ContentLength;  //文件下载长度
						stream = response.GetResponseStream();  //取得发送流
						if (req != null)
							req = null;
						if (response != null)
							response = null;
                        GC.Collect();
					}
				}
				catch (Exception ex)
				{
					// The partly opened file is closed before the error is rethrown with only its
					// message text.
					if (file != null)
						file.Close();
					file = null;
					throw new Exception(ex.Message);  //创建文件异常
				}
			}
		}

		/// <summary>
		/// 通过循环来获取内容下载
		/// </summary>
		/// <returns></returns>
		public long DoDownload()
		{
			// Returns the bytes written by this call; 0 means nothing open, cancelled or finished,
			// and -1 means a read or write error, with file and stream closed in every
			// non-positive case.
			if (file == null)
				return 0; 
			else if (bl_CancelDownLoad)
			{
				file.Close();
				file = null;
				if (stream != null)
					stream.Close();  //关闭请求反馈流
				return 0;
			}
			try
			{
				// A 20 MB (20 × 1024 × 1024 byte) buffer is allocated on every call; one Read may
				// still return fewer bytes.
				byte[] buffer = new byte[20971520];  //设置BUFFER

				System.Diagnostics.Stopwatch st = new System.Diagnostics.Stopwatch();
				st.Reset();
				st.Start();
				int read = stream.Read(buffer, 0, buffer.Length);  //read反馈读出字节数

				if (read > 0)
				{
					file.Write(buffer, 0, read);  //通过Write方法写文本流				
					bytes_total += read;  //累计字节总数
					st.Stop();
					double time = st.Elapsed.TotalSeconds;
					bytes_time = bytes_time + time;
					try
					{
						// read / 1024 is integer division before dividing by seconds, e.g. 102400
						// bytes in 0.5 s gives 100 / 0.5 = 200, then 200 / 50 = 4; reads under
						// 1024 bytes give 0.
						download_speed = read / 1024 / time;  //计算下载速度
                        download_speed = download_speed / 50;
					}
					catch
					{
                        download_speed = 4.45;
					}
				}
				else
				{
					// Zero bytes read marks end of stream, so the file and stream are closed here.
					if (file != null)
					{
						file.Close();
						file = null;
					}
					if (stream != null)
						stream.Close();  //关闭请求反馈流
				}
				return read;
			}
			catch (Exception)
			{
				if (file != null)
				{
					file.Close();
					file = null;
				}
				if (stream != null)
					stream.Close();  //关闭请求反馈流
				return -1;
			}
		}

       /// <summary>
		/// 根据核软计技存服务器端反馈的版本匹配此系统版本号
       /// </summary>
       /// <param name="strUrl"></param>
       /// <param name="strParam"></param>
       /// <returns></returns>
        public string GetSoftwareVersion(string strUrl, string strParam) //Post请求方式
        {
            // Reads token 5 as the reply status: "2" takes the file count from token 1 and the
            // version from token 7 without its last character; "1", a reply without "{" or any
            // exception gives "0" and a count of 0; any other status returns the empty string.
            string strResult = string.Empty;
			try
			{
				string strResponse = SendPostCmd(strUrl, strParam);
				int Countpos = strResponse.IndexOf("{");
				if (Countpos >= 0)
				{
					strResponse = strResponse.Substring(Countpos); //此时的strResponse变量的值为:{"Code":2,"Count":2,"Data":{"file":"update_98.exe","version":"\"2011110800\""} }
					string[] strLen = strResponse.Split(new char[] { ':', ',' });
                    if (strLen.Length > 0)
					{
                        if (strLen[5] == "2")
                        {
                            int.TryParse(strLen[1], out intFileCount);
                            strResult = strLen[7].Substring(0, strLen[7].Length - 1);
                        }
                        else if (strLen[5] == "1")
                        {
                            intFileCount = 0;
                            strResult = "0";
                        }
					}
					else
					{
                        intFileCount = 0;
                        strResult = "0";
					}
				}
				else
				{
                    intFileCount = 0;
                    strResult = "0";
				}
				return strResult;
			}
			catch
			{
                intFileCount = 0;
                strResult = "0";
				return strResult;
			}

        }

		/// <summary>
		/// 服务器传送新版本响应
		/// </summary>
		/// <param name="strPath"></param>
		/// <param name="strParam"></param>
		/// <returns></returns>
        public string GetSoftWareNewFile(string strUrl, string strParam) //Post请求方式
        {
            try
            {
                // Status is token 3; on "2" the URL is token 8 with backslashes and quotes
                // removed. The split on ':' strips the colon after "http", so the prefix is put
                // back.
                string strResult = SendPostCmd(strUrl, strParam);
                int Countpos = strResult.IndexOf("{");
                if (Countpos >= 0)
                {
                    strResult = strResult.Substring(Countpos); //此时的strResult变量的值为:{"Code":1,"Count":1,"Data":"下载数据成功..."} 
                    string[] strLen = strResult.Split(new char[] { ':', ',' });
                    if (strLen.Length > 0)
                    {
                        switch (strLen[3])
                        {
                            case "2":
                                bucket = "http:" + strLen[8].Replace("\\", "").Replace("\"", "").Trim();
                                break;
                            case "1":
                                bucket = "";
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            catch
            {
            }
            // On failure or an unknown status the previous bucket value is returned unchanged.
            return bucket;
        }

		/// <summary>
		/// 根据歌曲编号获取歌曲文件
		/// </summary>
		/// <param name="strCurSongNo"></param>
		/// <param name="strUrl"></param>
		/// <param name="strParam"></param>
		/// <returns></returns>
		public byte GetSongURL(string strCurSongNo, string strUrl, string strParam)  //Post请求方式
		{
			// Quotes and spaces are removed before splitting; status is token 5, key token 3, URL
			// token 10. There is no catch here, so a reply too short for these indexes throws to
			// the caller.
			byte bResult = 0;
			string strResult = SendPostCmd(strUrl, strParam);
			int Countpos = strResult.IndexOf("{");
			if (Countpos >= 0)
			{
				strResult = strResult.Substring(Countpos).Replace("\"", "").Replace(" ", ""); //此时的strResult变量的值为:
				//{"Code":2,"Count":1,"Data":{"file":"...","key":"...","url":"..."} }
				string[] strLen = strResult.Split(new char[] { ':', ',' });
				if (strLen.Length > 0)
				{
					switch (strLen[5])
					{
						case "1":
							errormessage = "此歌曲编号没有歌曲文件!";
							bResult = 1;
							break;
						case "2":
							bucket = "http:" + strLen[10].Replace('\\', ' ').Trim();
							strKey = strLen[3];
							bResult = 2;
							break;
					}
				}
			}
			return bResult;
		}

		/// <summary>
		/// 下载歌曲文件时，验证请求参数的有效性
		/// </summary>
		/// <param name="strUrl"></param>
		/// <param name="strParam"></param>
		/// <returns></returns>
		public byte ValidateSongURL(string strUrl, string strParam) 
		{
			// Status is token 3; only status 3 sets bucket (from token 6), and any unlisted status
			// returns 0 without touching errormessage.
			byte bResult = 0;
			string strResult = SendPostCmd(strUrl, strParam);
			int Countpos = strResult.IndexOf("{");
			if (Countpos >= 0)
			{
				strResult = strResult.Substring(Countpos).Replace("\"", "").Replace(" ", "");
				string[] strLen = strResult.Split(new char[] { ':', ',' });
				if (strLen.Length > 0)
				{
					switch (strLen[3])
					{
						case "1":
							errormessage = "下载歌曲文件验证失败!";
							bResult = 1;
							break;
						case "2":
							errormessage = "下载地址已过两个小时未下载，url地址已经失效!";
							bResult = 2;
							break;
						case "3":
							bucket = "http:" + strLen[6].Replace('\\', ' ').Trim();
							bResult = 3;
							break;
						case "4":
							errormessage = "歌曲文件不存在!";
							bResult = 4;
							break;
					}
				}
			}
			return bResult;
		}

		/// <summary>
		///远程文件下载的字符串确认
		/// </summary>
		/// <param name="bl_Newsong"></param>
		/// <param name="strCurrentSongTextVer"></param>
		/// <param name="strPath"></param>
		/// <param name="strParam"></param>
		/// <returns></returns>
		public byte GetSongTxtURL(bool bl_Newsong, ref string strCurrentSongTextVer, string strPath, string strParam)  //Post请求方式
		{
			// Status is token 5; on 3 bucket comes from token 8 and the song-list version,
			// returned through the ref argument, from token 10 with its last character dropped.
			try
			{
				byte bResult = 0;
				string strResult = SendPostCmd(strPath, strParam);
				int Countpos = strResult.IndexOf("{");
				if (Countpos >= 0)
				{
					strResult = strResult.Substring(Countpos).Replace("\"", "").Replace(" ", "");
					string[] strLen = strResult.Split(new char[] { ':', ',' });
					if (strLen.Length > 0)
					{
						switch (strLen[5])
						{
							case "1":
								errormessage = "本地版号和服务器版本号相等!";
								bResult = 1;
								break;
							case "2":
								errormessage = "服务器版本小于客户端版本!";
								bResult = 2;
								break;
							case "3":
								bucket = "http:" + strLen[8].Replace('\\', ' ').Trim();
								strCurrentSongTextVer = strLen[10].Substring(0, strLen[10].Length - 1);
								bResult = 3;
								break;
							case "4":
								errormessage = "此加密狗号未设置区域，无法获取歌单版本！";
								bResult = 4;
								break;
							case "5":
								errormessage = "歌单文件不存在！";
								bResult = 5;
								break;
							default:
								errormessage = "服务器没有响应，获取歌单失败，请检查网络及服务器是否正常工作！";
								bResult = 0;
								break;
						}
						return bResult;
					}
					else
						return 0;
				}
				else
					return 0;
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// 查询各种用户信息
		/// </summary>
		/// <param name="path"></param>
		/// <param name="strParam"></param>
		public void QueryUserInfo(string path, string strParam)  //Post请求方式
		{
			// Fills address, guest name and telephone from tokens 1, 3 and 5, stripping quotes and
			// a closing brace; any failure leaves those fields unchanged.
			try
			{
				string strResult = SendPostCmd(path, strParam);
				int Countpos = strResult.IndexOf("{");
				if (Countpos >= 0)
				{
					strResult = strResult.Substring(Countpos);
					string[] strLen = strResult.Split(new char[] { ':', ',' });

					if (strLen.Length > 0)
					{
						strGuestName = strLen[3].Replace("\"", "");
						strTelePhone = strLen[5].Replace("\"", "").Replace("}", "");
						strAddress = strLen[1].Replace("\"", "");
					}
					else
					{
					}
				}
				else
				{
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 修改加密狗管理-用户信息
		/// </summary>
		/// <param name="strPath"></param>
		/// <param name="strParam"></param>
		/// <returns></returns>
		public bool ModifyUserInfo(string strUrl, string strParam)  //Post请求方式
		{
			try
			{
				bool bResult = false;
				string strResult = SendPostCmd(strUrl, strParam);
				int Countpos = strResult.IndexOf("{");
				if (Countpos >= 0)
				{
					// Quotes and spaces are removed, then the last character is dropped before
					// splitting; token 3 "1" means success, and any other status returns false.
					strResult = strResult.Substring(Countpos).Replace("\"", "").Replace(" ", "");
					//{"Code":1,"Count":1,"Data":"Dog_userinfo修改完成"}
					strResult = strResult.Substring(0, strResult.Length - 1);
					string[] strLen = strResult.Split(new char[] { ':', ',' });
					if (strLen.Length > 0)
					{
						switch (strLen[3])
						{
							case "1":
								bResult = true;
								break;
							case "2":
								errormessage = "用户信息修改失败!";
								bResult = false;
								break;
						}
					}
					return bResult;
				}
				else
					return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 修改加密狗管理-用户密码
		/// </summary>
		/// <param name="strUrl"></param>
		/// <param name="strParam"></param>
		/// <returns></returns>
		public bool ModifyPassword(string strUrl, string strParam)
		{
			try
			{
				bool bResult = false;
				// Same status layout as ModifyUserInfo but without dropping the last character; an
				// unknown status returns false without a message.
				string strResult = SendPostCmd(strUrl, strParam);
				int Countpos = strResult.IndexOf("{");
				if (Countpos >= 0)
				{
					strResult = strResult.Substring(Countpos).Replace("\"", "").Replace(" ", "");
					string[] strLen = strResult.Split(new char[] { ':', ',' });
					if (strLen.Length >= 0)
					{
						switch (strLen[3])
						{
							case "1":
								bResult = true;
								break;
							case "2":
								errormessage = "密码修改失败!";
								bResult = false;
								break;
						}
					}
					return bResult;
				}
				else
					return bResult;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 发送用户信息
		/// </summary>
		/// <param name="strUrl"></param>
		/// <param name="strParam"></param>
		/// <returns></returns>
		public bool SendGuestMsg(string strUrl, string strParam)
		{
			try
			{
				bool bResult = false;
				// Same parsing as ModifyUserInfo; token 3 "1" means the data was accepted.
				string strResult = SendPostCmd(strUrl, strParam);
				int Countpos = strResult.IndexOf("{");
				if (Countpos >= 0)
				{
					strResult = strResult.Substring(Countpos).Replace("\"", "").Replace(" ", "");
					strResult = strResult.Substring(0, strResult.Length - 1);
					string[] strLen = strResult.Split(new char[] { ':', ',' });
					if (strLen.Length > 0)
					{
						switch (strLen[3])
						{
							case "1":
								//DogUser个性化数据修改成功!
								bResult = true;
								break;
							case "2":
								errormessage = "用户信息修改失败!";
								bResult = false;
								break;
						}
					}
					return bResult;
				}
				else
					return false;
			}
			catch
			{
				return false;
			}
		}
	}
}
