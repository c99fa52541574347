using System.Net;
using System.Net.Sockets;

namespace eBag.RemoteServerWpf.Util
{
    /// <summary>
    /// 获取本机空闲的端口
    /// </summary>
    static class RandomPorts
    {
        /// <summary>
        /// 由系统分配 n 个互不相同的空闲端口：同时占用，全部取到后再释放
        /// </summary>
        /// <param name="n">端口个数</param>
        public static int[] GetRandomPorts(int n)
        {
            var listeners = new TcpListener[n];
            var ports = new int[n];
            for (int i = 0; i < n; i++)
            {
                // Port 0 lets the system choose. Every listener stays started until all n ports
                // are taken, so no port is handed out twice.
                listeners[i] = new TcpListener(IPAddress.Any, 0);
                listeners[i].Start();
                ports[i] = ((IPEndPoint)listeners[i].LocalEndpoint).Port;
            }

            // After the release another process may take a port before it is used. For n of 0 the
            // result is an empty array.
            foreach (var listener in listeners)
            {
                listener.Stop();
            }

            return ports;
        }
    }
}
