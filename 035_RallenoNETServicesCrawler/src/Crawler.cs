/*
 * Runs the crawler as a Windows service. On start it builds a crawler from a JSON configuration,
 * starts it through a single CrawlerService instance, and exposes that instance over a
 * BasicHttpBinding WCF endpoint, with HTTP metadata, on port 8848 of the local IPv4 address.
 * OnStop stops the crawler before closing the host. The static service instance is shared between
 * the lifecycle methods and Main.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using Ralleno.NET.Core.Configuration;
using Ralleno.NET.Core.CrawlerOLD;
using Ralleno.NET.Core.Utils;

namespace Ralleno.NET.Services.Crawler
{
    public class Crawler : ServiceBase
    {
        private ServiceHost _host;
        /// <summary>
        /// Computed once, when the type is first used, so the address reflects the local IPv4 at
        /// that moment; the endpoint and the metadata URL both use it.
        /// </summary>
        private static string _address = string.Format("http://{0}:8848/crawler", Utils.GetLocalIPv4());
        private static CrawlerService _instanceService = null;

        public Crawler()
        {
            // Matches the name the installer registers, so the service controller can find this
            // service.
            ServiceName = "CrawlerService";
        }

        protected override void OnStart(string[] args)
        {
            if (!InitService())
            {
                // Throwing here makes the start fail as reported to the service controller;
                // InitService has already written the underlying exception to the event log.
                throw new InvalidOperationException("Service host could not be opened at " + _address);
            }
        }

        protected override void OnStop()
        {
            if (_host != null)
            {
                // The crawler is stopped before the host closes, and _instanceService is expected
                // to be non-null whenever _host is set.
                _instanceService.Stop();
                _instanceService = null;

                _host.Close();
                _host = null;
            }
        }

        private bool InitService()
        {
            bool isSuccessful;

            try
            {
                _instanceService = new CrawlerService();

                var basicHttpBinding = new BasicHttpBinding();
                basicHttpBinding.MaxBufferSize = int.MaxValue;
                // In buffered mode BasicHttpBinding requires MaxBufferSize to equal
                // MaxReceivedMessageSize, so both follow int.MaxValue.
                basicHttpBinding.MaxReceivedMessageSize = basicHttpBinding.MaxBufferSize;
                basicHttpBinding.MaxBufferPoolSize = basicHttpBinding.MaxBufferSize;

                Ralleno.NET.Core.CrawlerOLD.Crawler crawler = null;
                // Start CrawlerService
                System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                crawler = new Ralleno.NET.Core.Configuration.Configuration("RallenoConfiguration.json");


                _instanceService.Init(crawler);

                // Hosting an already-built instance works only with single instance mode, which is
                // set below before Open.
                _host = new ServiceHost(_instanceService, new Uri(_address));
                _host.AddServiceEndpoint(typeof (ICrawlerService), basicHttpBinding, _address);

                var serviceMetadataBehavior = new ServiceMetadataBehavior();
                serviceMetadataBehavior.HttpGetUrl = new Uri(_address);
                serviceMetadataBehavior.HttpGetEnabled = true;

                _host.Description.Behaviors.Add(serviceMetadataBehavior);

                // Without this, Open fails because a pre-built service instance was supplied.
                _host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.Single;
                _host.Description.Behaviors.Find<ServiceBehaviorAttribute>().IncludeExceptionDetailInFaults = false;

                _host.Open();

                isSuccessful = true;
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by the crawler start inside Init, is logged
                // and reported as false rather than rethrown.
                this.EventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                isSuccessful = false;
            }

            return isSuccessful;
        }

        [MTAThread]
        private static void Main(string[] args)
        {
            // Run blocks until the service stops.
            Run(new Crawler());

            try
            {
                Ralleno.NET.Core.CrawlerOLD.Crawler crawler = new Ralleno.NET.Core.Configuration.Configuration("RallenoConfiguration.json");
                if (crawler != null && _instanceService != null)
                    _instanceService.Init(crawler);
            }
            catch
            {
                throw new Exception("Error validating crawler settings");
            }
        }

    }
}
