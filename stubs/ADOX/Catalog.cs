// Stand-in for the ADOX COM interop assembly (ADO Ext. for DDL and Security), whose COM server does
// not exist off Windows: a catalog that holds, in memory, the tables appended to it and their
// provider properties. Nothing is written to a database.
using System;
using System.Collections.Generic;

namespace ADOX
{
    public interface Catalog
    {
        object ActiveConnection { get; set; }

        Tables Tables { get; }
    }

    public class CatalogClass : Catalog
    {
        private readonly Tables _tables = new Tables();

        public object ActiveConnection { get; set; }

        public Tables Tables
        {
            get { return _tables; }
        }
    }

    public interface _Table
    {
        string Name { get; set; }

        Catalog ParentCatalog { get; set; }

        Properties Properties { get; }
    }

    public class Table : _Table
    {
        private readonly Properties _properties = new Properties();

        public string Name { get; set; }

        public Catalog ParentCatalog { get; set; }

        public Properties Properties
        {
            get { return _properties; }
        }
    }

    public class Tables
    {
        private readonly List<Table> _items = new List<Table>();

        /// <summary>
        /// The table of that name; like ADO, an unknown name throws.
        /// </summary>
        public Table this[object item]
        {
            get
            {
                Table table = _items.Find(t => string.Equals(t.Name, Convert.ToString(item), StringComparison.OrdinalIgnoreCase));
                if (table == null)
                {
                    throw new ArgumentException("Item cannot be found in the collection corresponding to the requested name or ordinal.");
                }
                return table;
            }
        }

        public void Append(object item)
        {
            _items.Add((Table)item);
        }
    }

    public class Properties
    {
        private readonly Dictionary<string, Property> _items = new Dictionary<string, Property>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The provider property of that name, made on first use.
        /// </summary>
        public Property this[object item]
        {
            get
            {
                string name = Convert.ToString(item);
                Property property;
                if (!_items.TryGetValue(name, out property))
                {
                    property = new Property { Name = name };
                    _items.Add(name, property);
                }
                return property;
            }
        }
    }

    public class Property
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
