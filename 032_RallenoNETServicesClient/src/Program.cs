/*
 * Repeats the hosting setup of Client.InitService in StartService: it creates a
 * RallenoServiceClient, hosts it at the same address with raised basic HTTP limits and metadata
 * over HTTP GET, forces single-instance mode and opens the host. Unlike InitService it catches
 * nothing and leaves exception detail out of faults. Any error from construction or Open
 * propagates to the caller, so when the method returns, it returns true.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using Ralleno.NET.Core.Utils;
using Ralleno.NET.Services.Core;

namespace Ralleno.NET.Services.Client
{
    public class Program
    {
        private ServiceHost _host;
        private RallenoServiceClient instanceService;
        private static string address = string.Format("http://{0}:8848/skynet", Utils.GetLocalIPv4());

        private bool StartService()
        {
            this.instanceService = new RallenoServiceClient();
            var basicHttpBinding = new BasicHttpBinding();
            basicHttpBinding.MaxBufferSize = int.MaxValue;
            basicHttpBinding.MaxReceivedMessageSize = basicHttpBinding.MaxBufferSize;
            basicHttpBinding.MaxBufferPoolSize = basicHttpBinding.MaxBufferSize;
            _host = new ServiceHost(instanceService, new Uri(address));
            _host.AddServiceEndpoint(typeof(IRallenoService), basicHttpBinding, address);

            ServiceMetadataBehavior serviceBehavior = new ServiceMetadataBehavior();
            serviceBehavior.HttpGetUrl = new Uri(address);
            serviceBehavior.HttpGetEnabled = true;
            _host.Description.Behaviors.Add(serviceBehavior);
            _host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.Single;
            _host.Open();
            return true;
        }
    }
}
