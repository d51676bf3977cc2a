/*
 * Hosts one SigninService instance in a console over net.tcp: it opens the project file named
 * first, or creates it if missing, and serves on the given port until Enter is pressed. Its events
 * print presence IDs, logins and logouts. Any exception, a missing argument included, prints its
 * message and exits with code 1.
 */
using System;
using System.IO;
using System.ServiceModel;

namespace SigninService
{
    // The shortest start: SigninService.exe <project file> <TCP port>; Enter stops it.
    internal static class Program
    {
        static int Main(string[] args)
        {
            try
            {
                SigninService service = new SigninService();
                service.NewPresenceRecieved += (presenceId) => Console.WriteLine("Presence " + presenceId);
                service.UserLogin += (userId) => Console.WriteLine("Login " + userId);
                service.UserLogout += (userId) => Console.WriteLine("Logout " + userId);
                if (File.Exists(args[0]))
                {
                    service.OpenProjectFile(args[0]);
                }
                else
                {
                    service.CreateProjectFile(args[0]);
                }

                // Photos, ink and pictures travel in messages.
                NetTcpBinding binding = new NetTcpBinding();
                binding.MaxReceivedMessageSize = int.MaxValue;
                // In buffered mode WCF requires MaxBufferSize to equal MaxReceivedMessageSize, so
                // both take the largest int.
                binding.MaxBufferSize = int.MaxValue;
                binding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                ServiceHost host = new ServiceHost(service, new Uri("net.tcp://localhost:" + args[1] + "/SigninService"));
                host.AddServiceEndpoint(typeof(ISigninService), binding, "");
                host.Open();

                Console.WriteLine("Press Enter to stop.");
                Console.ReadLine();
                // Clients are told of the stop while the host is still open; the project file
                // closes only after the host stops taking calls.
                service.SendServiceStopNotification();
                host.Close();
                service.CloseProjectFile();
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
