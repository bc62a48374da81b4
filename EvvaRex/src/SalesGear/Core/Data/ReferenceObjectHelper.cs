using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

using Unity;


namespace EvvaRex.SalesGear.Core.Data
{
    /// <summary>
    /// A repository sub surface to be used to request loading of reference objects
    /// </summary>
    public static class ReferenceObjectHelper
    {
        /// <summary>
        /// The IOC container responsible for creating data request objects.
        /// </summary>
        public static IUnityContainer IocContainer;

        /// <summary>
        /// An embedded XML source wins over a database attribute. Attributes are read with inherit
        /// false, so they must be declared on T itself; neither attribute yields an empty
        /// collection.
        /// </summary>
        internal static ReferenceObjectKeyCollection<T, TKey> GetList<T, TKey>() where T : class, IIdObject<TKey> where TKey : System.IComparable
        {
            System.Type type = typeof(T);
            object[] attrs = type.GetCustomAttributes(typeof(ReferenceObjectSourceAttribute), false);
            // The XML load is outside the try, so a missing resource or malformed XML propagates
            // to the caller.
            if (attrs.Length == 1)
                return LoadXmlList<T, TKey>();

            // Any failure of the database path, such as an unset container, a repository error or
            // duplicate Ids, is swallowed and yields an empty collection.
            try
            {
                attrs = type.GetCustomAttributes(typeof(DatabaseReferenceObjectAttribute), false);
                if (attrs.Length == 1)
                    return LoadDatabaseList<T, TKey>();
            }
            catch
            {
                return new ReferenceObjectKeyCollection<T, TKey>();
            }

            return new ReferenceObjectKeyCollection<T, TKey>();
        }

        private static ReferenceObjectKeyCollection<T, TKey> LoadDatabaseList<T, TKey>() where T : class, IIdObject<TKey> where TKey : System.IComparable
        {
            System.Type type = typeof(T);
            object[] attrs = type.GetCustomAttributes(typeof(DatabaseReferenceObjectAttribute), false);

            if (attrs.Length != 1)
            {
                throw new System.Exception("Not a valid Value Object: " + type.Name);
            }

            // IocContainer must be assigned before the first database load; the repository is
            // resolved again on every call.
            IRepository<T, TKey> repository = IocContainer.Resolve<IRepository<T, TKey>>();

            var list = repository.GetAll();

            return new ReferenceObjectKeyCollection<T, TKey>(list);
        }

        private static ReferenceObjectKeyCollection<T, TKey> LoadXmlList<T, TKey>() where T : IIdObject<TKey> where TKey : System.IComparable
        {
            System.Type type = typeof(T);

            object[] attrs = type.GetCustomAttributes(typeof(ReferenceObjectSourceAttribute), false);

            if (attrs.Length != 1)
            {
                throw new System.Exception("Not a valid Value Object: " + type.Name);
            }

            ReferenceObjectSourceAttribute source = (ReferenceObjectSourceAttribute)attrs[0];


            // Without an XmlRoot attribute on T, the document root element must be named
            // ValueObject.
            attrs = type.GetCustomAttributes(typeof(XmlRootAttribute), false);

            XmlRootAttribute rootAttr;

            if (attrs.Length == 1)
            {
                rootAttr = (XmlRootAttribute)attrs[0];

            }
            else
            {
                rootAttr = new XmlRootAttribute("ValueObject");
            }


            Assembly asm = type.Assembly;

            // Path is a manifest resource name in T's assembly; if none matches, the null stream
            // makes XmlReader.Create throw ArgumentNullException.
            XmlReader reader = XmlReader.Create(asm.GetManifestResourceStream(source.Path));

            // Deserializing adds items one at a time through the keyed collection, so duplicate
            // Ids in the XML throw.
            XmlSerializer serializer = new XmlSerializer(typeof(ReferenceObjectKeyCollection<T, TKey>), rootAttr);

            return (ReferenceObjectKeyCollection<T, TKey>)serializer.Deserialize(reader);
        }
    }

    /// <summary>
    /// An attribute used to indicate that a <see cref="ReferenceObject"/> should be populated from a data repository
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Class,
        AllowMultiple = false,
        Inherited = false
        )]
    public class DatabaseReferenceObjectAttribute : System.Attribute
    {
    }

    /// <summary>
    /// An attribute to be used for decorating <see cref="ReferenceObject"/> classes, criteria detailing where the seed data for the reference
    /// object can be obtained from during populate at implicit instanciation.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Class,
        AllowMultiple = false,
        Inherited = false
        )]
    public class ReferenceObjectSourceAttribute : System.Attribute
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="path">The path of the seed xml data.</param>
        public ReferenceObjectSourceAttribute(string path)
        {
            Path = path;
        }

        /// <summary>
        /// The path of the seed xml data.
        /// </summary>
        public string Path { get; set; }
    }
}

namespace EvvaRex.SalesGear.Core.Validation
{
    /// <summary>
    /// Use by the validation mechanism to keep all properties that are linked to a rule
    /// <see cref="MetaDataHelper"/>.
    /// </summary>
    internal sealed class EntityMetaData
    {
        /// <summary>
        /// Constructor; initializes the <see cref="Properties"/> and <see cref="Methods"/>-lists.
        /// </summary>
        public EntityMetaData()
        {
            // Both collections start empty and are filled by MetaDataHelper; Properties is keyed
            // by property name.
            Methods = new System.Collections.Generic.List<MethodMetaData>();
            Properties = new System.Collections.Generic.Dictionary<string, EventBroker.PropertyDetails>();
        }

        /// <summary>
        /// All properties available for the class/interface
        /// </summary>
        public System.Collections.Generic.Dictionary<string, EventBroker.PropertyDetails> Properties { get; private set; }

        /// <summary>
        /// Methods that has rules-attributes
        /// </summary>
        public System.Collections.Generic.List<MethodMetaData> Methods { get; private set; }

    }
}
