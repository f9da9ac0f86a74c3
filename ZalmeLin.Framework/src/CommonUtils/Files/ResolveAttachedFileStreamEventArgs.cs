/*
 * Carries the assembly and resource name to ResolveAttachedFileStream handlers, which answer by
 * setting Stream. Leaving Stream null makes FileUtils.GetAttachedFile fall back to the manifest
 * resource.
 */
namespace ZalmeLin.Framework.CommonUtils.Files {
	using System;
	using System.Reflection;
	using System.IO;

	public class ResolveAttachedFileStreamEventArgs : EventArgs {

		private Assembly assembly;

		private string fileName;

		private Stream stream;

		public ResolveAttachedFileStreamEventArgs(Assembly assembly, string fileName) {
			this.assembly = assembly;
			this.fileName = fileName;
		}

		public Assembly Assembly {
			get {
				return assembly;
			}
		}

		public string FileName {
			get {
				return fileName;
			}
		}

		public Stream Stream {
			get {
				return stream;
			}
			set {
				stream = value;
			}
		}
	}
}
