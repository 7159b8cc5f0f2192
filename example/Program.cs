// The example host: builds the stand-in VEOS host, starts the PersistenceManager component in it,
// and then saves a new application (new NAME OUT.osa) or loads an archive, prints it and saves it again (IN.osa [OUT.osa]).
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Components;
using torneTec.Veos.Components.ApplicationCoreServices;
using torneTec.Veos.Components.ComponentFoundation.Base;
using torneTec.Veos.Components.ModelController;
using torneTec.Veos.Components.ValidationController;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

internal static class Program
{
    private static int Main(string[] args)
    {
        // Accepts exactly three arguments led by "new", or one or two arguments whose first is not
        // "new"; for example ["new", "X"] fails both tests and exits with code 2.
        if (!(args.Length == 3 && args[0] == "new") && !(args.Length is 1 or 2 && args[0] != "new"))
        {
            Console.Error.WriteLine("usage: example new NAME OUT.osa | example IN.osa [OUT.osa]");
            return 2;
        }

        // Set before the container is built and started, so messages forwarded from then on are
        // written to standard output.
        VeosMessageForwarder.Default.Writer = Console.Out;
        var host = new ComponentContainer()
            .Add(new ApplicationCoreServicesComponent())
            .Add(new ModelControllerComponent())
            .Add(new ValidationControllerComponent())
            .Add(new PersistenceManagerComponent());
        // The persistence manager is requested only after Start has run on the assembled
        // container.
        host.Start();
        var persistenceManager = host.GetProvidedComponentPart<IPersistenceManager>();

        // Any exception from creating, loading, printing or saving is reduced to its message and
        // exit code 1, keeping it apart from the usage code 2 and success code 0.
        try
        {
            if (args[0] == "new")
            {
                // In this mode the new application is saved straight to OUT.osa and is not
                // printed.
                persistenceManager.SaveArchive(args[2], persistenceManager.CreateExecutableApplication(Guid.NewGuid(), args[1]));
                return 0;
            }

            var application = persistenceManager.LoadArchive(args[0],
                (sender, e) => Console.WriteLine("progress {0,3}%  {1}", e.ProgressPercentage, e.UserState));
            Print(application);
            // With a single argument the loaded archive is only printed, never written back.
            if (args.Length == 2)
                persistenceManager.SaveArchive(args[1], application);
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("failed: " + e.Message);
            return 1;
        }
    }

    /// <summary>
    /// Walks the application in a fixed order: processes, target machines, bus clusters,
    /// communication packages, then runtime configurations, with each nesting level indented by two
    /// more spaces.
    /// </summary>
    private static void Print(IExecutableApplication application)
    {
        Console.WriteLine("application {0} {1} (file system identifier {2})", application.Name, application.Id, application.FileSystemIdentifier);
        foreach (var process in application.ApplicationProcesses)
        {
            Console.WriteLine("  process {0} {1} kind {2}{3}{4}", process.Name, process.Id, process.ApplicationProcessKind,
                process.IsReadOnly ? " read-only" : "", string.IsNullOrEmpty(process.Version) ? "" : " version " + process.Version);
            PrintConnectors(process);
            PrintPorts(process, "    ");
            var files = process.FileReferences;
            // The single download file is wrapped in a one-element array so PrintFiles can treat
            // it like the other lists and drop it when null.
            PrintFiles("download", new[] { files.DownloadFile });
            PrintFiles("variable description", files.VariableDescriptions);
            PrintFiles("experimentation", files.ExperimentationFiles);
            // Plain custom files and custom download files share the "custom" label, so the output
            // does not tell them apart.
            PrintFiles("custom", files.CustomFiles.Concat(files.CustomDownloadFiles));
        }

        foreach (var machine in application.TargetMachines)
        {
            Console.WriteLine("  target machine {0} {1}{2} memory {3} cores {4}", machine.Name, machine.Id,
                machine.IsReadOnly ? " read-only" : "", machine.MemorySize, machine.NumberOfCpuCores);
            PrintConnectors(machine);
            PrintFiles("machine application", machine.FileReferences.MachineApplicationFiles);
        }

        foreach (var cluster in application.BusClusters)
        {
            Console.WriteLine("  bus cluster {0} {1} {2}", cluster.Name, cluster.Id, cluster.Protocol);
            foreach (var channel in cluster.Channels)
                Console.WriteLine("    channel {0}: {1}", channel.Name,
                    string.Join(", ", channel.ConnectorReferences.Select(c => c.Parent.Name + "/" + c.Name)));
        }

        foreach (var package in application.CommunicationPackages)
        {
            Console.WriteLine("  communication package {0} {1} {2} {3}", package.Name, package.Id, package.PackageType, package.Protocol);
            foreach (var connection in package.SignalConnections)
                Console.WriteLine("    connection {0} -> {1}", SignalName(connection.OutSignalReference), SignalName(connection.InSignalReference));
        }

        foreach (var configuration in application.RuntimeConfigurations)
            Console.WriteLine("  runtime configuration of {0}: drift {1} offset {2}", configuration.BusConnectedObjectReference.HasValue
                ? configuration.BusConnectedObjectReference.Value.Name : "-", configuration.Drift, configuration.Offset);
    }

    /// <summary>
    /// Prefixes the signal name with the name of the process reached through the signal's parent
    /// container.
    /// </summary>
    private static string SignalName<T>(Optional<T> signal) where T : class, ISignal =>
        signal.HasValue ? signal.Value.Parent.ParentProcess.Name + "/" + signal.Value.Name : "-";

    private static void PrintConnectors(IBusConnectedObject owner)
    {
        foreach (var connector in owner.BusConnectors)
            Console.WriteLine("    bus connector {0} {1}", connector.Name, connector.Protocol);
    }

    /// <summary>
    /// Prints each port group's header and then its contents recursively two spaces deeper, before
    /// the ports at the current level; starting from four spaces, a group's ports appear at six.
    /// </summary>
    private static void PrintPorts(IPortContainer container, string indent)
    {
        foreach (var group in container.PortGroups)
        {
            Console.WriteLine("{0}port group {1}", indent, group.Name);
            PrintPorts(group, indent + "  ");
        }

        foreach (var port in container.Ports)
            PrintSignals(port, "port", indent);
    }

    /// <summary>
    /// One line lists a container's in signals and then its out signals by name, comma-separated;
    /// nested signal groups follow, each two spaces deeper.
    /// </summary>
    private static void PrintSignals(ISignalContainer container, string kind, string indent)
    {
        Console.WriteLine("{0}{1} {2}: in {3}; out {4}", indent, kind, container.Name,
            string.Join(", ", container.InSignals.Select(s => s.Name)), string.Join(", ", container.OutSignals.Select(s => s.Name)));
        foreach (var group in container.SignalGroups)
            PrintSignals(group, "signal group", indent + "  ");
    }

    private static void PrintFiles(string kind, IEnumerable<IFileReference> files)
    {
        // Null entries, such as an absent download file, are skipped.
        foreach (var file in files.Where(f => f != null))
            Console.WriteLine("    {0} file {1}", kind, file.Name);
    }
}
