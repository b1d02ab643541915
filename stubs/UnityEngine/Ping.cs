// Stand-in for the engine's Ping: a real ICMP echo of the address through System.Net; time is the
// round trip in milliseconds, -1 when no reply came.
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class Ping
    {
        readonly Task<int> m_Task;

        public Ping(string address)
        {
            m_Task = Send(address);
        }

        static async Task<int> Send(string address)
        {
            try
            {
                using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
                {
                    System.Net.NetworkInformation.PingReply reply = await ping.SendPingAsync(address, 2000).ConfigureAwait(false);
                    return reply.Status == System.Net.NetworkInformation.IPStatus.Success ? (int)reply.RoundtripTime : -1;
                }
            }
            catch (System.Net.NetworkInformation.PingException)
            {
                return -1;
            }
        }

        public bool isDone
        {
            get { return m_Task.IsCompleted; }
        }

        public int time
        {
            get { return m_Task.IsCompleted ? m_Task.Result : -1; }
        }
    }
}
