/*
 * Builds objects that raise property-change events. The requested type is resolved from the Unity
 * container, then wrapped in a LinFu proxy of that type which also implements
 * INotifyPropertyChanged and forwards every call through NotifyPropertyChangedInterceptor.
 */
using System;
using LinFu.DynamicProxy;
using Unity;

namespace EvvaRex.SalesGear.Core.EventBroker
{
  public class DataBindingFactory
  {
    private readonly IUnityContainer _iocContainer;
    private readonly ProxyFactory _factory = new ProxyFactory();

    public DataBindingFactory(IUnityContainer iocContainer)
    {
      _iocContainer = iocContainer;
    }

    public T Create<T>()
    {
      return (T)Create(typeof(T));
    }

    public object Create(Type type)
    {
      var bs = _iocContainer.Resolve(type);

      var proxy = _factory.CreateProxy(type,
        new NotifyPropertyChangedInterceptor(bs),
        new[] {typeof (System.ComponentModel.INotifyPropertyChanged)});

      return proxy;
    }
  }
}
