/*
 * Serializes objects to indented JSON and back with Json.NET, and deep-copies one object's
 * writable properties onto another. Reading needs the Unity container given at construction, which
 * the contract resolver and CoreAssign use to create objects, while writing is static and needs no
 * container. Both directions keep object references as $id/$ref, so shared objects and reference
 * loops survive a round trip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters;
using System.Xml.Serialization;
using EvvaRex.SalesGear.Core.EventBroker;
using Unity;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core.Json;

namespace EvvaRex.SalesGear.Core.Utils
{
    public class ObjectUtilities<T>
    {
        readonly IUnityContainer _iocContainer;

        public ObjectUtilities(IUnityContainer iocContainer)
        {
            _iocContainer = iocContainer;
        }

        public static void SerializeToStream(T entity, TextWriter writer, bool includeTypes)
        {
            var serializer = new JsonSerializer();

            // Dates are written in yyyy-MM-dd form, so any time of day is not written.
            serializer.Converters.Add(new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd" });
            serializer.NullValueHandling = NullValueHandling.Ignore;
            serializer.PreserveReferencesHandling = PreserveReferencesHandling.All;
            serializer.ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor;
            serializer.ObjectCreationHandling = ObjectCreationHandling.Replace;
            serializer.ReferenceLoopHandling = ReferenceLoopHandling.Serialize;
            serializer.TypeNameAssemblyFormat = FormatterAssemblyStyle.Simple;
            // Reading casts the untyped result to T, which works only when the stream carries the
            // $type names written with includeTypes set.
            serializer.TypeNameHandling = includeTypes ? TypeNameHandling.All : TypeNameHandling.None;
            serializer.ContractResolver = new EntityContractResolver();

            JsonWriter jsonWriter = new JsonTextWriter(writer);
            try
            {
                jsonWriter.Formatting = Formatting.Indented;
                serializer.Serialize(jsonWriter, entity);
            }
            finally
            {
                // With Json.NET's default CloseOutput, disposing the JSON writer also closes the
                // TextWriter passed in.
                if (jsonWriter != null) ((IDisposable)jsonWriter).Dispose();
            }
        }

        public T DeSerializeFromStream(TextReader reader)
        {
            var serializer = new JsonSerializer();
            serializer.Converters.Add(new Newtonsoft.Json.Converters.IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd" });
            // The reader registers ReferenceObjectConverter and EntityCollectionConverter, which
            // the writer does not.
            serializer.Converters.Add(new ReferenceObjectConverter());
            serializer.Converters.Add(new EntityCollectionConverter());
            serializer.NullValueHandling = NullValueHandling.Ignore;
            serializer.PreserveReferencesHandling = PreserveReferencesHandling.All;
            serializer.ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor;
            serializer.ObjectCreationHandling = ObjectCreationHandling.Replace;
            serializer.ReferenceLoopHandling = ReferenceLoopHandling.Serialize;
            serializer.TypeNameAssemblyFormat = FormatterAssemblyStyle.Simple;
            serializer.TypeNameHandling = TypeNameHandling.All;
            serializer.ContractResolver = new EntityContractResolver(_iocContainer);

            JsonReader jsonReader = new JsonTextReader(reader);
            try
            {
                return (T)serializer.Deserialize(jsonReader);
            }
            finally
            {
                if (jsonReader != null) ((IDisposable)jsonReader).Dispose();
            }
        }
        
        /// <summary>
        /// Copies every writable property except Id from source onto destination, driven by the
        /// metadata of source; skipping Id lets destination keep its own identity.
        /// </summary>
        void CoreAssign(object source, object destination)
        {
            var metadata = Validation.MetaDataHelper.GetMetaData(source);

            foreach (var kv in metadata.Properties.Where(p=>!p.Value.IsReadonly && p.Key != "Id"))
            {
                var type = kv.Value.Type;

                switch (type)
                {
                    case PropertyType.Simple:
                        kv.Value.SetValue(destination, kv.Value.GetValue(source));
                        break;
                    case PropertyType.Entity:
                        // Entities flagged SkipIsValid are shared by reference; any other entity
                        // is copied property by property into the object the destination already
                        // holds, which is kept rather than replaced.
                        if (kv.Value.SkipIsValid)
                        {
                            kv.Value.SetValue(destination, kv.Value.GetValue(source));
                        }
                        else
                        {
                            CoreAssign(kv.Value.GetValue(source), kv.Value.GetValue(destination));
                        }
                        break;
                    case PropertyType.Collection:
                        var sourceList = (IList)kv.Value.GetValue(source);
                        var destinationList = (IList)kv.Value.GetValue(destination);

                        // The destination list is emptied and refilled with new container-built
                        // objects of each source item's runtime type, each deep-copied in turn; it
                        // ends with as many items as the source, none of them the source objects,
                        // and each keeps the Id its construction gave it.
                        destinationList.Clear();
                        
                        foreach (var item in sourceList)
                        {
                            var newObject = _iocContainer.Resolve(item.GetType());
                            
                            CoreAssign(item, newObject);
                            destinationList.Add(newObject);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        public void Assign(T source, T destination)
        {
            CoreAssign(source, destination);
        }
    }
}
