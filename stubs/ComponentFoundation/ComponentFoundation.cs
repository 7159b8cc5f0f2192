// Stand-in for the VEOS host program: the component foundation that creates, connects and starts components.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Components.ComponentFoundation.Attributes;

namespace torneTec.Veos.Components.ComponentFoundation.Attributes
{
    /// <summary>Names a port that the component provides through one of its parts.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class MultiPortProviderAttribute : Attribute
    {
        public MultiPortProviderAttribute(Type portType)
        {
            PortType = portType;
        }

        public Type PortType { get; }
    }

    /// <summary>Names a port that the component consumes.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class MultiPortConsumerAttribute : Attribute
    {
        public MultiPortConsumerAttribute(Type portType)
        {
            PortType = portType;
        }

        public Type PortType { get; }
    }
}

namespace torneTec.Veos.Components.ComponentFoundation.Base
{
    public interface IComponentContainer
    {
        T GetProvidedComponentPart<T>();
    }

    public abstract class ComponentBase
    {
        private readonly List<object> parts = new List<object>();

        public IComponentContainer Container { get; internal set; }

        internal IEnumerable<object> Parts => parts;

        protected T CreateIncludedComponentPart<T>() where T : new()
        {
            var part = new T();
            parts.Add(part);
            return part;
        }

        protected abstract void CreateParts();

        protected abstract void ConnectRequiredInternal();

        protected virtual void StartupCompletedImpl()
        {
        }

        internal void RunCreateParts() => CreateParts();

        internal void RunConnectRequired() => ConnectRequiredInternal();

        internal void RunStartupCompleted() => StartupCompletedImpl();
    }

    /// <summary>
    /// Holds the components, runs their life cycle in order and hands out the parts that provide a port.
    /// </summary>
    public sealed class ComponentContainer : IComponentContainer
    {
        private readonly List<ComponentBase> components = new List<ComponentBase>();

        public ComponentContainer Add(ComponentBase component)
        {
            component.Container = this;
            components.Add(component);
            return this;
        }

        /// <summary>Creates the parts of all components, connects their required ports and completes their start-up.</summary>
        public void Start()
        {
            components.ForEach(c => c.RunCreateParts());
            components.ForEach(c => c.RunConnectRequired());
            components.ForEach(c => c.RunStartupCompleted());
        }

        /// <summary>The part that provides <typeparamref name="T"/>; of several providers the one added last.</summary>
        public T GetProvidedComponentPart<T>()
        {
            var provider = components.LastOrDefault(c => c.GetType()
                .GetCustomAttributes(typeof(MultiPortProviderAttribute), true)
                .Cast<MultiPortProviderAttribute>().Any(a => a.PortType == typeof(T)));
            if (provider == null)
                throw new InvalidOperationException("No component provides " + typeof(T).Name + ".");
            return provider.Parts.OfType<T>().First();
        }
    }
}
