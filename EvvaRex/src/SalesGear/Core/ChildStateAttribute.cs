/*
 * Tags a method with the nested property it reaches into, an optional child type and the property
 * names it depends on; the shorter constructor passes a null type.
 */
using System;
using EvvaRex.SalesGear.Core.Validation;

namespace EvvaRex.SalesGear.Core
{
	[System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
	public class ChildStateAttribute : NestedPropertyListAttribute
	{
		public ChildStateAttribute(string nestedProperty, Type childType, params string[] properties)
			: base(nestedProperty, childType, properties)
		{
		}
		public ChildStateAttribute(string nestedProperty, params string[] properties)
			: base(nestedProperty, null, properties)
		{
		}
	}
}
