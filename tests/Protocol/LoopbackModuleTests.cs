using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Tests.Protocol
{
    /// <summary>
    /// What the module tests of both designers share: a TCP connection on loopback for the
    /// designer's CClient (nothing answers; what is sent stays in the client's queue) and the
    /// property grid's edit of a module.
    /// </summary>
    public abstract class LoopbackModuleTests : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        protected readonly TcpClient tcp = new TcpClient();

        protected LoopbackModuleTests()
        {
            listener.Start();
            tcp.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
        }

        public void Dispose()
        {
            tcp.Close();
            listener.Stop();
        }

        /// <summary>An edit in the property grid: the module's row takes the value.</summary>
        protected static void EditProperty(object module, string name, object value)
        {
            PropertyDescriptor pd = TypeDescriptor.GetProperties(module)[name];
            Assert.NotNull(pd);
            pd.SetValue(module, value);
        }
    }
}
