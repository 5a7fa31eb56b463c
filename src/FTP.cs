/*
 * Downloads a remote file from an FTP server into a local file in chunks the caller drives, so
 * progress can be shown between them. The caller runs OpenDownload, then DoDownload until it
 * returns 0, then Disconnect; Connect can be called first to test the login. The open response,
 * its stream and the local file stay in fields between these calls.
 */
namespace WinCloudMusic
{
	using System;
	using System.IO;
	using System.Net;

	/// <summary>
	/// 新歌库服务器的FTP下载
	/// </summary>
	public class FTP
	{
		private string Server;
		private string User;
		private string Pass;
		private FtpWebResponse response;
		private Stream stream;
		private FileStream file;
		private long bytes_total;
		private long file_size;

		/// <summary>
		/// 已下载的字节数
		/// </summary>
		public long BytesTotal
		{
			get { return bytes_total; }
		}

		/// <summary>
		/// 远程文件的长度
		/// </summary>
		public long FileSize
		{
			get { return file_size; }
		}

		public FTP(string _server, string _user, string _pass)
		{
			Server = _server;
			User = _user;
			Pass = _pass;
		}

		/// <summary>
		/// 创建FTP请求
		/// </summary>
		/// <param name="remote_filename"></param>
		/// <param name="method"></param>
		/// <returns></returns>
		private FtpWebRequest CreateRequest(string remote_filename, string method)
		{
			FtpWebRequest req = WebRequest.Create("ftp://" + Server + "/" + remote_filename) as FtpWebRequest;
			req.Credentials = new NetworkCredential(User, Pass);
			req.Method = method;
			// Binary mode keeps the file bytes unchanged, and with KeepAlive off each request uses
			// its own connection.
			req.UseBinary = true;
			req.KeepAlive = false;
			return req;
		}

		/// <summary>
		/// 登录FTP服务器
		/// </summary>
		public void Connect()
		{
			// Only the login matters here: GetResponse throws a WebException if the server rejects
			// it, and the response is disposed at once.
			using (FtpWebResponse res = CreateRequest("", WebRequestMethods.Ftp.PrintWorkingDirectory).GetResponse() as FtpWebResponse)
			{
			}
		}

		/// <summary>
		/// 打开远程文件下载到本地文件
		/// </summary>
		/// <param name="remote_filename"></param>
		/// <param name="local_filename"></param>
		public void OpenDownload(string remote_filename, string local_filename)
		{
			bytes_total = 0;
			// The size comes from a separate request that is closed before the download request is
			// opened.
			using (FtpWebResponse res = CreateRequest(remote_filename, WebRequestMethods.Ftp.GetFileSize).GetResponse() as FtpWebResponse)
			{
				file_size = res.ContentLength;  //文件总长度
			}
			response = CreateRequest(remote_filename, WebRequestMethods.Ftp.DownloadFile).GetResponse() as FtpWebResponse;
			stream = response.GetResponseStream();
			// FileMode.Create overwrites an existing local file of the same name.
			file = new FileStream(local_filename, FileMode.Create);
		}

		/// <summary>
		/// 通过循环来获取内容下载，返回本次读出的字节数
		/// </summary>
		/// <returns></returns>
		public long DoDownload()
		{
			// Returns 0 before OpenDownload and after the end is reached. For example, a
			// 150000-byte file whose reads each fill the buffer returns 65536, 65536, 18928 and
			// then 0, and the last call closes the file.
			if (file == null)
				return 0;
			byte[] buffer = new byte[65536];
			int read = stream.Read(buffer, 0, buffer.Length);
			if (read > 0)
			{
				file.Write(buffer, 0, read);
				bytes_total += read;  //累计字节总数
			}
			else
			{
				file.Close();
				file = null;
			}
			return read;
		}

		/// <summary>
		/// 断开FTP连接
		/// </summary>
		public void Disconnect()
		{
			if (file != null)
			{
				file.Close();
				file = null;
			}
			if (response != null)
			{
				response.Close();
				response = null;
			}
			stream = null;
		}
	}
}
