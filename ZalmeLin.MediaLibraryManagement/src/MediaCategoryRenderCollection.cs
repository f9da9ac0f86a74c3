/*
 * Holds the category renders loaded by class name and returns the first one that accepts a given
 * usage or category id. A render whose type cannot be resolved is logged and skipped, so the
 * collection can end up empty.
 */
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement {
    using System;


    using ZalmeLin.Framework.EntityFlow;
    using ZalmeLin.Framework.MediaLibraryService;
    using ZalmeLin.Framework.CommonUtils;
    using NLog;

    public class MediaCategoryRenderCollection : ListEntityObject {

        private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(MediaCategoryRenderCollection));        

        public MediaCategoryRenderCollection(): base(typeof(IMediaCategoryRender), false) {
        }

        /// <summary>
        /// Only a failure to resolve the type is caught here. The instance is then created through
        /// the parameterless constructor and cast, and errors from either of those steps propagate.
        /// </summary>
        public void AddIfExists(string renderClassName) {
            Type renderType;
            try {
                renderType = ReflectionUtils.RequireType(renderClassName);
            } catch (Exception x) {
                Logger.InfoException("Cannot initialize render", x);
                return;
            }
            IMediaCategoryRender render = (IMediaCategoryRender)Activator.CreateInstance(renderType);
            this.InternalAdd(render);
        }

        /// <summary>
        /// The first render whose MoveTo returns true wins, so insertion order decides between
        /// renders, and the result is null if none accepts. Reset is there to clear whatever state
        /// MoveTo leaves behind.
        /// </summary>
        public IMediaCategoryRender GetRenderFor(IMediaUsage mediaUsage) {
            foreach (IMediaCategoryRender render in this) {
                if (render.MoveTo(mediaUsage)) {
                    return render;
                }
            }
            return null;
        }

        public IMediaCategoryRender GetRenderFor(string categoryId) {
            // A null or empty id returns null without asking any render.
            if (StringUtils.IsEmpty(categoryId)) return null;
            foreach (IMediaCategoryRender render in this) {
                if (render.MoveTo(categoryId)) {
                    return render;
                }
            }
            return null;
        }
        public void Reset() {
            foreach (IMediaCategoryRender render in this) {
                render.Reset();
            }
        }
    }

}
