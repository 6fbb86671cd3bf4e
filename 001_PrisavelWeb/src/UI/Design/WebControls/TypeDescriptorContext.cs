using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Prisavel.Web.UI.Design.WebControls
{
    /// <summary>
    /// The context handed to a UITypeEditor started from a designer verb: the property being
    /// edited, the component that holds it, and the host's services.
    /// </summary>
    internal sealed class TypeDescriptorContext : ITypeDescriptorContext
    {
        private IDesignerHost _designerHost;
        private PropertyDescriptor _propertyDescriptor;
        private object _instance;

        public TypeDescriptorContext(IDesignerHost designerHost, PropertyDescriptor propertyDescriptor, object instance)
        {
            _designerHost = designerHost;
            _propertyDescriptor = propertyDescriptor;
            _instance = instance;
        }

        public IContainer Container
        {
            get { return _designerHost.Container; }
        }

        public object Instance
        {
            get { return _instance; }
        }

        public PropertyDescriptor PropertyDescriptor
        {
            get { return _propertyDescriptor; }
        }

        public object GetService(Type serviceType)
        {
            return _designerHost.GetService(serviceType);
        }

        /// <summary>
        /// Change notifications go through the host's IComponentChangeService, so the edit can
        /// be undone.
        /// </summary>
        public bool OnComponentChanging()
        {
            IComponentChangeService changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            if (changeService != null)
            {
                changeService.OnComponentChanging(_instance, _propertyDescriptor);
            }
            return true;
        }

        public void OnComponentChanged()
        {
            IComponentChangeService changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            if (changeService != null)
            {
                changeService.OnComponentChanged(_instance, _propertyDescriptor, null, null);
            }
        }
    }
}
