/*
 * Broadcasts a fixed ASCII message over UDP to one port on the local broadcast address, three
 * times per SendMessage call, optionally from a chosen local network card. Each call discards any
 * earlier socket and builds a new one, and Close releases the current socket. Failures are
 * swallowed and only release the socket, so callers get no error signal.
 */
namespace WinCloudMusic
{
	using System.Text;
	using System.Net;
	using System.Net.Sockets;

	public class UdpSend
	{
        private Socket main_sock;   
        private IPEndPoint local_ipEndPoint;
        private string strIPadress;
        /// <summary>
        /// Used as the destination port by the constructors that take no port.
        /// </summary>
        private int Port = 7012;
        private bool HasDoubleNetCard = false;

		public UdpSend(int _port, string _strIPadress)
		{
            Port = _port;
			strIPadress = _strIPadress;
			// IPAddress.Parse throws if the address text is not a valid IP.
			local_ipEndPoint = new IPEndPoint(IPAddress.Parse(_strIPadress), 0);
		}

        public UdpSend(string _strIPadress)
        {            
            strIPadress = _strIPadress;
            local_ipEndPoint = new IPEndPoint(IPAddress.Parse(_strIPadress), 0);
        }

        public UdpSend(bool _HasDoubleNetCard, string _strIPadress)
        {
            HasDoubleNetCard = _HasDoubleNetCard;
            strIPadress = _strIPadress;
            if (!string.IsNullOrEmpty(_strIPadress))
            {
                local_ipEndPoint = new IPEndPoint(IPAddress.Parse(_strIPadress), 0);
            }
        }

		public void SendMessage()
		{
			try
			{
                if (main_sock != null)
                {
                    main_sock.Close();
                }
                // A new socket is made on each call, so options and binding are applied fresh
                // every time.
                main_sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                if (HasDoubleNetCard)
                {
                    // A freshly created socket has no local endpoint yet, so this binds it to the
                    // chosen card; if no address was given the bind throws and the catch releases
                    // the socket.
                    if(main_sock.LocalEndPoint == null)
                    {
                        main_sock.Bind(local_ipEndPoint);
                    }
                }
                 
                // Sending to the broadcast address throws unless the Broadcast option is set
                // first.
                main_sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
				byte[] data = Encoding.ASCII.GetBytes("9999#");
                // The same datagram goes out three times; UDP gives no delivery confirmation.
                main_sock.SendTo(data, new IPEndPoint(IPAddress.Broadcast, Port));
                main_sock.SendTo(data, new IPEndPoint(IPAddress.Broadcast, Port));
                main_sock.SendTo(data, new IPEndPoint(IPAddress.Broadcast, Port));
			}
			catch
			{
				if (main_sock != null)
				{
                    // A UDP socket used only with SendTo is not connected, so this normally skips
                    // Shutdown and only closes.
                    if (main_sock.Connected)
                        main_sock.Shutdown(SocketShutdown.Both);
                    main_sock.Close();
                    main_sock = null;
				}
			}
		}

		public void Close()
		{
			if (main_sock != null)
			{
                if (main_sock.Connected)
                    main_sock.Shutdown(SocketShutdown.Both);
                main_sock.Close();
                main_sock = null;
				// Close also drops the local endpoint, which only the constructors set.
				local_ipEndPoint = null;
			}
		}
    }
}
