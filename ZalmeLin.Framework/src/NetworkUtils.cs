/*
 * Pings a host with ICMP echo requests over a raw socket. PingHost resolves the host and builds
 * one echo packet: Serialize writes it with a zero checksum, CheckSum computes the checksum from
 * those bytes, and Serialize writes the packet again with the checksum filled in. The same buffer
 * is then sent countTest times, and each reply's byte count and elapsed milliseconds go into one
 * PingResult per round. Lookup, packet and socket failures are logged and rethrown as
 * NetworkException, and the socket is closed whether PingHost returns or throws.
 */
using System;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Timers;
using System.Web;
using Microsoft.Win32;
using ZalmeLin.Framework.Exceptions;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework
{
    public class NetworkUtils
    {
        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(NetworkUtils));

        #region Constants

        private const int SOCKET_ERROR = -1;
        private const int ICMP_ECHO = 8;
        /// <summary>
        /// Upper limit for countTest; a larger or non-positive count falls back to a single ping.
        /// </summary>
        private const int MAX_PING_TIME_COUNT = 100;
        private const int MAX_PING_TIMEOUT = 100;

        #endregion

        #region Implemetation
        /// <summary>
        /// Writes the header field by field: type and subcode take one byte each, and checksum,
        /// identifier and sequence number take two bytes each. That is 8 bytes, followed by
        /// PingData data bytes. The result is the number of bytes written, or -1 when that number
        /// differs from PacketSize.
        /// </summary>
        public static int Serialize(IcmpPacket packet, byte[] Buffer, int PacketSize, int PingData)
        {
            // set the return value
            int retcode = 0;

            // serialization index
            int Index = 0;

            // convert the packet fileds to a byte array
            byte[] bType = new byte[1]{packet.Type};
            byte[] bSubCode = new byte[1]{packet.SubCode};
            byte[] bCheckSum = System.BitConverter.GetBytes(packet.CheckSum);
            byte[] bIdentifier = System.BitConverter.GetBytes(packet.Identifier);
            byte[] bSequenceNumber = System.BitConverter.GetBytes(packet.SequenceNumber);

            // copy the data chunk by chunk to the packet buffer
            System.Array.Copy(bType, 0, Buffer, Index, bType.Length);
            Index += bType.Length;
            
            System.Array.Copy(bSubCode, 0, Buffer, Index, bSubCode.Length);
            Index += bSubCode.Length;
            
            System.Array.Copy(bCheckSum, 0, Buffer, Index, bCheckSum.Length);
            Index += bCheckSum.Length;

            System.Array.Copy(bIdentifier, 0, Buffer, Index, bIdentifier.Length);
            Index += bIdentifier.Length;
            
            System.Array.Copy(bSequenceNumber, 0, Buffer, Index, bSequenceNumber.Length);
            Index += bSequenceNumber.Length;

            // the the byte chunk data
            System.Array.Copy(packet.Data, 0, Buffer, Index, PingData);
            Index += PingData;

            if (Index != PacketSize)
            {
                retcode = SOCKET_ERROR;
                return retcode;
            }

            retcode = Index;
            return retcode;
        }

        /// <summary>
        /// Adds the first size 16-bit words into an int, folds the carries back into the low 16
        /// bits and returns the complement of the result.
        /// </summary>
        public static UInt16 CheckSum(UInt16[] buffer, int size)
        {
            int cksum = 0;
            int Index = 0;

            while (size > 0)
            {
                cksum += Convert.ToInt32(buffer[Index]);
                Index++;
                size--;
            }

            // For example, a sum of 0x2ABCD folds to 0x2 + 0xABCD = 0xABCF; the next line adds
            // nothing more, and the complement is 0x5430.
            cksum = (cksum >> 16) + (cksum & 0xffff);
            cksum += (cksum >> 16);

            return unchecked((UInt16)(~cksum));
        }

        public static PingResult[] PingHost(string host)
        {
            return PingHost(host, 1);
        }

        /// <summary>
        /// countTest values above 100 or at or below zero are treated as 1.
        /// </summary>
        public static PingResult[] PingHost(string host, int countTest)
        {
            IPHostEntry IPHost, sourceHost;

            int nBytes = 0, dwStart = 0, dwStop = 0;

            try
            {
                IPHost = Dns.GetHostByName(host);
            }
            catch (Exception e)
            {
                Logger.WarnException(string.Format("Host {0} not found.", host), e);
                throw new NetworkException("Host {0} not found.", e, host);
            }

            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Raw, ProtocolType.Icmp);
            try
            {
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 5000);

            // Only the first address returned by the lookup is pinged.
            IPEndPoint destEndPoint = new IPEndPoint(IPHost.AddressList[0], 0);
            EndPoint destEP = destEndPoint;
            
            // The endpoint built from the local host's first address is only used to receive the
            // sender of each reply through ReceiveFrom.
            sourceHost = Dns.GetHostByName(Dns.GetHostName());
            IPEndPoint sourceEndPoint = new IPEndPoint(sourceHost.AddressList[0], 0);
            EndPoint sourceEP = sourceEndPoint;

            int PacketSize = 0;
            
            IcmpPacket packet = new IcmpPacket();
            
            packet.Type = ICMP_ECHO;
            packet.SubCode = 0;
            // The checksum must be zero while the packet is serialized for checksumming.
            packet.CheckSum = UInt16.Parse("0");
            packet.Identifier = UInt16.Parse("45");
            packet.SequenceNumber = UInt16.Parse("0");
            
            int PingData = 32;
            packet.Data = new Byte[PingData];
            
            for (int i = 0; i < PingData; i++)
            {
                packet.Data[i] = (Byte)('#');
            }
            
            // 32 data bytes plus the 8-byte header give a 40-byte packet.
            PacketSize = PingData + 8;
            Byte[] icmp_pkt_buffer = new Byte[PacketSize];
            
            Int32 Index = 0;
            
            Index = Serialize(packet, icmp_pkt_buffer, PacketSize, PingData);
            
            if (Index == -1)
            {
                Logger.Warn("Bad Icmp package.");
                throw new NetworkException("Bad Icmp package");
            }
            
            // 40 bytes give ceil(40 / 2) = 20 words to sum.
            Double dtemp = Math.Ceiling(Convert.ToDouble(Index) / 2);
            
            int cksum_buffer_length = Convert.ToInt32(dtemp);
            
            UInt16[] cksum_buffer = new UInt16[cksum_buffer_length];
            
            int icmp_header_buffer_index = 0;
            
            for (int i = 0; i < cksum_buffer_length; i++)
            {
                cksum_buffer[i] = BitConverter.ToUInt16(icmp_pkt_buffer, icmp_header_buffer_index);
                icmp_header_buffer_index += 2;
            }
            
            UInt16 u_cksum = CheckSum(cksum_buffer, cksum_buffer_length);
            
            // The packet is serialized a second time, now with the computed checksum in its
            // header.
            packet.CheckSum = u_cksum;
            
            Byte[] sendbuf = new Byte[PacketSize];
            
            Index = Serialize(packet, sendbuf, PacketSize, PingData);
            
            if (Index == -1)
            {
                Logger.Warn("Bad Icmp package.");
                throw new NetworkException("Bad Icmp package");
            }

            Byte[] recvbuffer = new Byte[256];

            // The count is clamped only after the packet is built; the loop below sends the same
            // buffer each round.
            if (countTest > MAX_PING_TIME_COUNT || countTest <= 0)
            {
                countTest = 1;
            }

            PingResult[] result = new PingResult[countTest];

            for (int count = 0; count < countTest; count++)
            {
                nBytes = 0;

                dwStart = Environment.TickCount;

                try
                {
                    // If no reply arrives within the 5000 ms receive timeout, ReceiveFrom throws a
                    // SocketException, which the catch below wraps, so a single silent round ends
                    // the whole call.
                    if ((nBytes = socket.SendTo(sendbuf, PacketSize, 0, destEP)) == SOCKET_ERROR)
                    {
                        Logger.Warn("Bad socket SendTo.");
                        throw new NetworkException("Bad socket SendTo");
                    }

                    //Receive the bytes
                    nBytes = socket.ReceiveFrom(recvbuffer, 256, 0, ref sourceEP);

                    //If no data was recieved then the function will print the following messame
                    if (nBytes == SOCKET_ERROR)
                    {
                        Logger.Warn(string.Format("Host {0} not responding.", host));
                        throw new NetworkException("Host {0} not responding.", host);
                    }
                }
                catch (SocketException e)
                {
                    Logger.WarnException(string.Format("Socket exception. Host {0} not responding.", host), e);
                    throw new NetworkException("Socket exception. Host {0} not responding.", e, host);
                }

                // Elapsed time in milliseconds, from just before the send until the receive
                // returns.
                dwStop = Environment.TickCount - dwStart;

                result[count] = new PingResult();

                // A round counts as successful when any bytes came back.
                result[count].IsSuccessful = (nBytes > 0);
                result[count].Server = destEP.ToString();
                result[count].Time = dwStop;
                result[count].ReceivedBytes = nBytes;
            }

            return result;
            }
            finally
            {
                socket.Close();
            }
        }
        #endregion
    }
}
