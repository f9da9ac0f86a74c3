/*
 * Builds the category list for one classification pass: call Reset, then Add once for each file,
 * then GetResult. Each usage, or each file without usages, goes to the category of the first
 * render that accepts it. That category is created on first need, and an item no render accepts
 * goes to a fixed unattached category instead. Add also writes the chosen category id back to the
 * file's DesiredCategoryId.
 */
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement {
    using System;
    using ZalmeLin.Framework.MediaLibraryService;
    using System.IO;
    using System.Drawing;
    using ZalmeLin.Framework.CommonUtils;
    using ZalmeLin.Framework.CommonUtils.Files;

    public class MediaClassificationBuilder : IMediaClassificationBuilder {

        public static readonly string UnattachedMediaCategoryId = "unattached_resources";
        public static readonly string UnattachedMediaCategoryName = "Unattached Media";

        private IMediaLibrary mediaLibraryOwner;
        private MediaCategoryCollection categories = new MediaCategoryCollection();

        private MediaCategory unattachedResourcesCategory;

        private Image unattachedResourcesCategoryIcon;
        public MediaClassificationBuilder(IMediaLibrary mediaLibraryOwner) {
            this.mediaLibraryOwner = mediaLibraryOwner;
            // The unattached category and its icon are created once and reused across passes. The
            // icon is also the fallback for any render that has no icon of its own.
            unattachedResourcesCategory = new MediaCategory(mediaLibraryOwner);
            unattachedResourcesCategoryIcon = CreateIconForUnattachedResourcesCategory();
            unattachedResourcesCategory.Name = UnattachedMediaCategoryName;
            unattachedResourcesCategory.Id = UnattachedMediaCategoryId;
            unattachedResourcesCategory.Icon = unattachedResourcesCategoryIcon;
            // If this class cannot be loaded, the render list stays empty and every file lands in
            // the unattached category. The renders field is already set here because field
            // initializers run before the constructor body.
            renders.AddIfExists("ZalmeLin.WebsiteManagement.MediaClassifier.WebsiteMediaCategoryRender");
        }

        private MediaCategoryRenderCollection renders = new MediaCategoryRenderCollection();

        private Bitmap CreateIconForUnattachedResourcesCategory() {
            return (Bitmap) Image.FromStream(FileUtils.RequireAttachedFile(GetType(), "ZalmeLin.MediaLibraryManagement.UnattachedCategoryIcon.png"));
        }


        /// <summary>
        /// After the categories are cleared, the unattached category is added back so it is present
        /// for every pass.
        /// </summary>
        public void Reset() {
            unattachedResourcesCategory.Reset();
            categories.Clear();
            categories.Add(unattachedResourcesCategory);
            renders.Reset();
        }

        public void Add(IMediaFile file) {
            // A file with usages is placed once per usage, so a file used three times gets three
            // thumbnails. A file with no usages is placed by its stored DesiredCategoryId.
            if (file.Usages.Count > 0) {
            foreach(IMediaUsage usage in file.Usages) {
                Add(GetRenderFor(usage), usage.File);
            }
            } else {
                Add(GetRenderFor(file.DesiredCategoryId), file);
            }
        }

        private void AddUsage(MediaCategory category, IMediaFile mediaFile) {
            MediaThumbnail thumbnail = new MediaThumbnail();
            thumbnail.File = mediaFile;
            category.Thumbnails.Add(thumbnail);
        }

        private void Add(IMediaCategoryRender render, IMediaFile mediaFile) {
            if (render == null) {
                // A file that no render accepts is left with no category id.
                mediaFile.DesiredCategoryId = null;
                AddUsage(unattachedResourcesCategory, mediaFile);
                return;
            }
            // An existing id is kept. For a file with several usages, only the first accepted
            // usage sets the id.
            if (StringUtils.IsEmpty(mediaFile.DesiredCategoryId)) {
                mediaFile.DesiredCategoryId = render.Id;
            }
            MediaCategory category;
            if(categories.Contains(render.Id)) {
                category = categories[render.Id];
            } else {
                category = new MediaCategory(mediaLibraryOwner);
                category.Id = render.Id;
                category.Name = render.Name;
                category.Icon = render.Icon != null ? render.Icon : unattachedResourcesCategoryIcon;
                categories.Add(category);
            }
            AddUsage(category, mediaFile);
        }

        private IMediaCategoryRender GetRenderFor(string categoryId) {
            return renders.GetRenderFor(categoryId);
        }
        public IMediaCategoryRender GetRenderFor(IMediaUsage mediaUsage) {
            return renders.GetRenderFor(mediaUsage);
        }

        public MediaCategoryCollection GetResult() {
            // The loop iterates a stable enumeration so that removing entries while looping is
            // allowed. Empty categories are dropped, including the unattached one when nothing
            // landed in it.
            foreach (MediaCategory category in categories.CreateStableEnumeration()) {
                if (category.Thumbnails.Count == 0) categories.Remove(category);
            }
            return categories;
        }
    }
}
