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

    [ConfigurationCollection(typeof(UnityContainerElement), AddItemName = "container", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class UnityContainerElementCollection : ConfigurationElementCollection
    {
        public UnityContainerElement this[int index]
        {
            get { return (UnityContainerElement)BaseGet(index); }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "container"; }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new UnityContainerElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((UnityContainerElement)element).Name;
        }
    }

    public class UnityContainerElement : ConfigurationElement
    {
        [ConfigurationProperty("name", DefaultValue = "")]
        public string Name
        {
            get { return (string)base["name"]; }
        }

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

    [ConfigurationCollection(typeof(RegisterElement), AddItemName = "register", CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class RegisterElementCollection : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "register"; }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new RegisterElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((RegisterElement)element).TypeName;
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
