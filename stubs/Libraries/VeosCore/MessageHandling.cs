// Stand-in for the VEOS host program: the message handling of the VeosCore library.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace torneTec.Veos.Libraries.VeosCore.MessageHandling
{
    public enum Severity { Trace, Info, Warning, Error }

    public enum DialogFormat { AllButLogFile, AllButLogAndWindow }

    public enum VeosMessageType { Generated, Information, Context }

    public interface IVeosBaseMessage
    {
        Severity Severity { get; }
        string ModuleName { get; }
        int MessageCode { get; }
        IList<string> Parameters { get; }
    }

    public class VeosBaseMessage : IVeosBaseMessage
    {
        private readonly List<string> parameters = new List<string>();

        public VeosBaseMessage(Severity severity)
        {
            Severity = severity;
        }

        public Severity Severity { get; }
        public DialogFormat DialogFormat { get; set; }
        public int MainModuleNumber { get; set; }
        public int SubModuleNumber { get; set; }
        public string ModuleName { get; set; }
        public int MessageCode { get; set; }
        public IList<string> Parameters => parameters;

        public void AddParameter(string text, object link = null)
        {
            parameters.Add(link == null ? text : text + " <" + link + ">");
        }

        public void AddParameterFileLink(string filePath) => parameters.Add(filePath);

        public void AddParameterFolderLink(string directoryPath) => parameters.Add(directoryPath);

        public override string ToString() =>
            $"{Severity} {ModuleName} {MainModuleNumber}.{SubModuleNumber}.{MessageCode} ({GetType().Name}): {string.Join(" | ", parameters)}";
    }

    public sealed class MessageSubmissionResult
    {
        public static readonly MessageSubmissionResult Empty = new MessageSubmissionResult(null);

        public MessageSubmissionResult(IVeosBaseMessage message)
        {
            Message = message;
        }

        public IVeosBaseMessage Message { get; }
    }

    /// <summary>Collects the submitted messages and writes each as a line to <see cref="Writer"/>.</summary>
    public sealed class VeosMessageForwarder
    {
        private readonly List<IVeosBaseMessage> messages = new List<IVeosBaseMessage>();

        public static VeosMessageForwarder Default { get; } = new VeosMessageForwarder();

        public TextWriter Writer { get; set; }

        public IList<IVeosBaseMessage> Messages
        {
            get { lock (messages) return messages.ToList(); }
        }

        public MessageSubmissionResult Submit(IVeosBaseMessage message, VeosMessageType messageType = VeosMessageType.Generated)
        {
            lock (messages)
            {
                messages.Add(message);
                Writer?.WriteLine(message);
            }
            return new MessageSubmissionResult(message);
        }

        public void RemoveContext()
        {
        }

        public void Clear()
        {
            lock (messages) messages.Clear();
        }
    }
}
