// Stand-in for Unity's configuration section (Microsoft.Practices.Unity.Configuration), which NuGet
// does not serve here. It reads only what this project's config uses: <container> elements holding
// <register type="..." mapTo="..."/> lines with assembly-qualified type names.
using System;
using System.Configuration;
using Unity;

namespace Microsoft.Practices.Unity.Configuration
{
    public class UnityConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public UnityContainerElementCollection Containers
        {
            get { return (UnityContainerElementCollection)base[""]; }
        }
    }

    /// <summary>
    /// A collection of the child elements named elementName, each kept as its own key.
    /// </summary>
    public abstract class ElementCollection<T> : ConfigurationElementCollection where T : ConfigurationElement, new()
    {
        private readonly string elementName;

        protected ElementCollection(string elementName)
        {
            this.elementName = elementName;
        }

        public T this[int index]
        {
            get { return (T)BaseGet(index); }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return elementName; }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return element;
        }
    }

    public class UnityContainerElementCollection : ElementCollection<UnityContainerElement>
    {
        public UnityContainerElementCollection() : base("container") { }
    }

    public class RegisterElementCollection : ElementCollection<RegisterElement>
    {
        public RegisterElementCollection() : base("register") { }
    }

    public class UnityContainerElement : ConfigurationElement
    {
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public RegisterElementCollection Registrations
        {
            get { return (RegisterElementCollection)base[""]; }
        }

        /// <summary>
        /// Registers every mapping of this container on the given container.
        /// </summary>
        public void Configure(IUnityContainer container)
        {
            foreach (RegisterElement register in Registrations)
                container.RegisterType(Type.GetType(register.TypeName, true), Type.GetType(register.MapToName, true), null, null);
        }
    }

    public class RegisterElement : ConfigurationElement
    {
        [ConfigurationProperty("type", IsRequired = true)]
        public string TypeName
        {
            get { return (string)base["type"]; }
        }

        [ConfigurationProperty("mapTo", IsRequired = true)]
        public string MapToName
        {
            get { return (string)base["mapTo"]; }
        }
    }
}
