/*
 * A base formatter that leaves Format and Parse to subclasses and forwards every render query to
 * an IControlRender. When none is given, that is a new ControlRender. TargetType is always object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZalmeLin.Framework.Binding.ControlsRender;

namespace ZalmeLin.Framework.Binding.PropertyTypeBridge
{
	public abstract class AbstractViewFormatter : IViewFormatter
	{
        private IControlRender controlRender;

        /// <summary>
        /// The render is stored as given; a null one makes every forwarded call throw
        /// NullReferenceException.
        /// </summary>
        public AbstractViewFormatter(IControlRender controlRender)
		{
            this.controlRender = controlRender;
        }

        public AbstractViewFormatter() : this(new ControlRender())
        {
        }

        public abstract object Format(object obj);

        public abstract object Parse(object obj);
		
        #region IControlRender members methods

        public string GetText(object obj)
		{
			return controlRender.GetText(obj);
		}

		public int GetImageIndex(object obj)
		{
			return controlRender.GetImageIndex(obj);
		}

        /// <summary>
        /// The only forwarding member that is virtual, so subclasses can supply their own children
        /// without replacing the render.
        /// </summary>
        public virtual IEnumerable GetChildren(object obj)
		{
			return controlRender.GetChildren(obj);
		}

        public object GetParentObject(object obj)
		{
			return controlRender.GetParentObject(obj);
		}

        public object GetObject(object obj)
		{
			return controlRender.GetObject(obj);
		}

        #endregion

        public Type TargetType
        {
            get
            {
                return typeof(object);
            }
        }

        public bool GetCanHasChild(object obj)
        {
            return controlRender.GetCanHasChild(obj);
        }

        public bool HasChild(object obj)
        {
            return controlRender.HasChild(obj);
        }
	}
}
