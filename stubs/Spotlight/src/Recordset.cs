// Stands in for the ADO Recordset the Spotlight components return: forward reading of its rows,
// each field by name or position.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.SpotlightStandin
{
    public class Recordset
    {
        private readonly string[] _names;
        private readonly List<object[]> _rows;
        private int _position;

        public Recordset(string[] names, IEnumerable<object[]> rows)
        {
            _names = names;
            _rows = rows.ToList();
        }

        /// <summary>
        /// 1: open.
        /// </summary>
        public int State
        {
            // Always 1 in this stub, whereas an ADO Recordset reports 0 once it is closed.
            get { return 1; }
        }

        public bool EOF
        {
            get { return _position >= _rows.Count; }
        }

        public bool BOF
        {
            get { return _rows.Count == 0; }
        }

        public Fields Fields
        {
            get { return new Fields(this); }
        }

        public void MoveFirst()
        {
            _position = 0;
        }

        public void MoveNext()
        {
            if (EOF)
                throw new InvalidOperationException("Either BOF or EOF is True.");
            _position++;
        }

        internal int Count
        {
            get { return _names.Length; }
        }

        internal Field Field(object index)
        {
            int i = index is string ? Array.FindIndex(_names, n => n.Equals((string)index, StringComparison.OrdinalIgnoreCase)) : Convert.ToInt32(index);
            if (i < 0 || i >= _names.Length)
                throw new IndexOutOfRangeException("Item cannot be found in the collection.");
            // At EOF this stub gives a Field with a null Value, where ADO raises the "Either BOF
            // or EOF is True" error on reading it.
            return new Field(_names[i], EOF ? null : _rows[_position][i]);
        }
    }

    public class Fields
    {
        private readonly Recordset _recordset;

        internal Fields(Recordset recordset)
        {
            _recordset = recordset;
        }

        public int Count
        {
            get { return _recordset.Count; }
        }

        public Field this[object index]
        {
            get { return _recordset.Field(index); }
        }
    }

    public class Field
    {
        internal Field(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}
