/*
 * Forwards proxy calls to a real target and adds INotifyPropertyChanged behaviour. PropertyChanged
 * subscriptions are kept here rather than on the target. For a setter, the new value is compared
 * with the current one before the call, and the event is raised afterwards with the proxy as
 * sender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using LinFu.DynamicProxy;

namespace EvvaRex.SalesGear.Core.EventBroker
{
  public class NotifyPropertyChangedInterceptor : IInterceptor
  {
    private readonly object _realTarget;

    /// <summary>
    /// Starts as an empty delegate, so it can be invoked without a null check.
    /// </summary>
    private PropertyChangedEventHandler _subscribers =
      delegate(object a, PropertyChangedEventArgs b) { };

    private readonly Dictionary<MethodBase, PropertyDetails> _cache = new Dictionary<MethodBase, PropertyDetails>();

    public NotifyPropertyChangedInterceptor(object realTarget)
    {
      _realTarget = realTarget;
    }

    public object Intercept(InvocationInfo invocation)
    {
      bool handled = InvokeINotifyPropertyChangedMethod(invocation.TargetMethod, invocation.Arguments, ref _subscribers, true);
      if (handled)
        return null;      

      // The comparison has to run before the invoke, while the target still holds the old value.
      bool shouldRaise = ShouldRaise(_realTarget, invocation.TargetMethod, _cache, invocation.Arguments);
      var result = invocation.TargetMethod.Invoke(_realTarget, invocation.Arguments);      
      if (shouldRaise)
      {
        var propertyName = invocation.TargetMethod.Name.Substring(4);
        _subscribers(invocation.Target, new PropertyChangedEventArgs(propertyName));
      }
      return result;
    }

    /// <summary>
    /// Only setters qualify, and write-only properties never raise. The != test compares object
    /// references, so a boxed value type is unequal even to an equal current value.
    /// </summary>
    public static bool ShouldRaise(object target, MethodBase method, Dictionary<MethodBase, PropertyDetails> cache, IList arguments)
    {
      var isProperty = method.IsSpecialName && method.Name.StartsWith("set_");
      if (!isProperty)
        return false;      

      PropertyDetails pd;
      if (!cache.TryGetValue(method, out pd))
      {
        var propertyName = method.Name.Substring(4);
        pd = new PropertyDetails(method.ReflectedType.GetProperty(propertyName));
        cache[method] = pd;
      }

      if (!pd.Info.CanRead)
        return false;

      var currentValue = pd.GetValue(target);
      var newValue = arguments[0];

      return newValue != currentValue;
    }

    /// <summary>
    /// Returns the given result and updates subscribers when the method is an
    /// INotifyPropertyChanged accessor; for any other method it returns default(TR).
    /// </summary>
    public static TR InvokeINotifyPropertyChangedMethod<TR>(MethodBase method, IList arguments, 
                                               ref PropertyChangedEventHandler subscribers, TR result)
    {
      if (method.DeclaringType == typeof(System.ComponentModel.INotifyPropertyChanged))
      {
        var subscriber = (PropertyChangedEventHandler) arguments[0];
        if (method.Name.StartsWith("add_"))
          subscribers += subscriber;
        else
          subscribers -= subscriber;

        return result;
      }

      return default(TR);
    }
  }
}
