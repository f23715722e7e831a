/*
 * Runs as a Windows service that, on start, hosts one shared RallenoServiceClient instance as a
 * WCF service over basic HTTP, and closes that host on stop. OnStart hands the work to
 * InitService, which builds the binding, the endpoint and the metadata behaviour and then opens
 * the host. Any failure there is written to the event log and turned into an exception, so the
 * service manager sees the start fail. Main passes a new Client to ServiceBase.Run.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using Ralleno.NET.Core.Utils;
using Ralleno.NET.Services.Core;

namespace Ralleno.NET.Services.Client
{
    public class Client : ServiceBase
    {
        private ServiceHost _host;
        private RallenoServiceClient _instanceService = null;

        /// <summary>
        /// Built once from Utils.GetLocalIPv4 when the class is first used; the same string serves
        /// as the base address, the endpoint address and the metadata GET address.
        /// </summary>
        private static string _address = string.Format("http://{0}:8848/skynet", Utils.GetLocalIPv4());

        public Client()
        {
            ServiceName = "RallenoService";
        }

        protected override void OnStart(string[] args)
        {
            // Throwing from OnStart makes ServiceBase report the start as failed; the detail of
            // the underlying exception is only in the event log entry written by InitService.
            if (!this.InitService())
            {
                throw new InvalidOperationException("Service host could not be opened at " + _address);
            }
        }

        protected override void OnStop()
        {
            if (_host != null)
            {
                // Because _host is set to null after Close, a repeated OnStop finds nothing to
                // close.
                this._instanceService = null;
                _host.Close();
                _host = null;
            }
        }

        private bool InitService()
        {
            var isOk = false;

            try
            {
                this._instanceService = new RallenoServiceClient();
                var basicHttpBinding = new BasicHttpBinding();
                basicHttpBinding.MaxBufferSize = int.MaxValue;
                // In buffered transfer mode BasicHttpBinding requires MaxBufferSize to equal
                // MaxReceivedMessageSize, so both take the same int.MaxValue limit.
                basicHttpBinding.MaxReceivedMessageSize = basicHttpBinding.MaxBufferSize;
                basicHttpBinding.MaxBufferPoolSize = basicHttpBinding.MaxBufferSize;
                _host = new ServiceHost(this._instanceService, new Uri(_address));
                _host.AddServiceEndpoint(typeof(IRallenoService), basicHttpBinding, _address);

                ServiceMetadataBehavior serviceBehavior = new ServiceMetadataBehavior();
                serviceBehavior.HttpGetUrl = new Uri(_address);
                serviceBehavior.HttpGetEnabled = true;
                _host.Description.Behaviors.Add(serviceBehavior);
                _host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.Single;
                // Callers receive the full exception detail inside SOAP faults.
                _host.Description.Behaviors.Find<ServiceBehaviorAttribute>().IncludeExceptionDetailInFaults = true;
                _host.Open();

                isOk = true;
            }
            catch (Exception ex)
            {
                this.EventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                isOk = false;
            }
            return isOk;
        }

        [MTAThread]
        static void Main(string[] args)
        {
            Run(new Client());
        }
    }
}
