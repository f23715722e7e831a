/*
 * Runs an operating-system service from a client and reports on it. StartClient writes the given
 * JSON text to a configuration file next to the executing assembly. It then starts the service if
 * it isn't running and returns a status snapshot. StatusClient fills a RallenoMachine with the
 * domain, IP, machine name, OS, service status and the process's CPU, memory and start time.
 * StopClient stops the service and reports the final status. The controller, ComputerInfo and CPU
 * counter are static and created lazily, so every instance shares them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.ServiceProcess;
using Microsoft.VisualBasic.Devices;
using Ralleno.NET.Core.Utils;
using Ralleno.NET.Services.Core;

namespace Ralleno.NET.Services.Client
{
    public class RallenoServiceClient: IRallenoService
    {
        /// <summary>
        /// Definición de las constantes iniciales
        /// </summary>
        private string serviceName = "CrawlerService";
        private string processName = "Ralleno.NET.Services.Crawler";
        private const int _port = 8848;
        private static ComputerInfo computerInfo;
        private object mutex = new object();
        /// <summary>
        /// Null until StatusClient or InitSkyNetService creates it, and reset to null after a
        /// successful stop.
        /// </summary>
        private static ServiceController skynet;
        private static PerformanceCounter cpuCounter;

        public RallenoMachine StartClient(string configFile, bool gui)
        {
            RallenoMachine machine = null;

            // The working directory is set before the write so that the relative file name lands
            // beside the assembly.
            lock (this.mutex)
            {
                //Configuramos la ruta del directorio de trabajo del Crawler
                Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

                //Guardamos la configuración facilitada por el usuario en el fichero
                File.WriteAllText("RallenoConfiguration.json", configFile);
            }

            //Iniciamos el servicio
            if (skynet == null || skynet.Status != ServiceControllerStatus.Running)
            {
                // InitSkyNetService swallows every error, so startup failures only show up in the
                // returned status.
                this.InitSkyNetService();
            }
            machine = this.GetSkynetServiceStatus();

            return machine;
        }

        public RallenoMachine StatusClient()
        {
            var machine = new RallenoMachine
            {
                cover_image = string.Empty,
                description = string.Empty,
                domain = IPGlobalProperties.GetIPGlobalProperties().DomainName.ToLower(),
                ip = Utils.GetLocalIPv4(),
                name = Environment.MachineName.ToLower(),
                id = 255
            };

            // StatusClient can run before any start, so it creates the controller itself; the
            // service is not started here.
            if (skynet == null)
            {
                skynet = new ServiceController(this.serviceName);
            }

            if (skynet == null)
            {
                machine.status = ServiceControllerStatus.Stopped;
            }
            else
            {
                try
                {
                    machine.status = skynet.Status;
                }
                catch (NotImplementedException)
                {
                    // Mono has no service manager to ask.
                    machine.status = ServiceControllerStatus.Stopped;
                }
            }

            if (computerInfo == null)
            {
                computerInfo = new ComputerInfo();
            }
            machine.operative_system = computerInfo.OSFullName;


            Process[] process = null;
            try
            {
                // The counter is built once and reused, because the first NextValue on a new
                // processor-time counter typically reads 0.
                if (skynet != null && cpuCounter == null)
                {
                    cpuCounter = new PerformanceCounter
                    {
                        CategoryName = "Process",
                        CounterName = "% Processor Time",
                        InstanceName = this.processName,
                        ReadOnly = true
                    };
                }
                // A reading of 12.5 becomes "12.5%".
                machine.cpu_usage = skynet != null ? string.Format("{0}%", cpuCounter.NextValue()) : string.Empty;

                process = Process.GetProcessesByName(this.processName);
                if (process != null && process.Length > 0)
                {
                    // If several processes share the name, only the first one is measured.
                    machine.memory_usage = Utils.SizeSuffix(process.First().WorkingSet64, 1);
                    machine.start_at = process.First().StartTime.ToLocalTime().ToString();
                }
                else
                {
                    // "-1" marks that no process with that name is running.
                    machine.memory_usage = "-1";
                    machine.start_at = "-1";
                }
            }
            catch
            {
                // Any failure clears the counter, so the next call rebuilds it instead of reusing
                // a broken instance.
                cpuCounter = null;
                machine.cpu_usage = string.Empty;
                machine.memory_usage = "-1";
                machine.start_at = "-1";
            }

            return machine;
        }

        public RallenoMachine StopClient()
        {
            RallenoMachine machine = null;

            if (skynet != null)
            {
                try
                {
                    skynet.Stop();
                    var timeout = TimeSpan.FromMilliseconds(5000);
                    // If the service is not stopped within 5 seconds, WaitForStatus throws. The
                    // catch then keeps the controller and still reports status.
                    skynet.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

                    machine = this.StatusClient();
                    // The controller is cleared only after status was read through it, so the next
                    // StatusClient creates a fresh one.
                    skynet = null;
                }
                catch
                {
                    machine = this.StatusClient();
                }
            }

            // Returns null when no controller existed to stop.
            return machine;
        }

        public string LocationClient()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        private void InitSkyNetService()
        {
            try
            {
                skynet = new ServiceController(this.serviceName);
                skynet.Start();
                
                var timeout = TimeSpan.FromMilliseconds(5000);
                // A start that does not reach Running within 5 seconds is ignored here, leaving
                // skynet set to the new controller.
                skynet.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch
            {
            }
        }

        private RallenoMachine GetSkynetServiceStatus()
        {
            RallenoMachine machine;

            if (skynet != null)
            {
                machine = this.StatusClient();
            }
            else
            {
                // An empty machine is returned only if no controller was ever created.
                machine = new RallenoMachine();
            }

            return machine;
        }
    }
}
