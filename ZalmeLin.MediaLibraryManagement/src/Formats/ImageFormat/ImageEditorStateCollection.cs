/*
 * Keeps a history of image editor states with a fixed start, the state before the latest change
 * and the current one. Setting Current registers the new state, moves the old current into
 * previous and disposes every registered state other than these three. UndoAll and UndoLast
 * restore start or previous as current.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat
{
    public class ImageEditorStateCollection : IDisposable
    {
		/// <summary>
		/// Every registered state, without duplicates; only states held here are disposed by this
		/// class.
		/// </summary>
		ArrayList allStates = new ArrayList();
		private ImageEditorState previous;
		private ImageEditorState start;
		private ImageEditorState current;
		
		public ImageEditorStateCollection(ImageEditorState state)
        {
			start = state;
			previous = start;
			InitCurrentState(state);
			RegistryState(state);
		}
		~ImageEditorStateCollection()
        {
			Dispose();
		}

		private void RegistryState(ImageEditorState state)
        {
			if (!allStates.Contains(state))
				allStates.Add(state);
		}
		public void UndoAll()
        {
			InitCurrentState(start);
			previous = start;
		}
		public void UndoLast()
        {
			InitCurrentState(previous);
		}
		public bool CanUndoLast
        {
			get
            {
				// False right after UndoLast, since previous then equals Current.
				return previous != Current;
			}
		}
		public ImageEditorState Current
        {
			get
            {
				return current;
			}
			set
            {
				// Reassigning the current state returns early, so previous keeps its value.
				if (Current == value)
                    return;

				if (value == null)
					throw new ArgumentNullException("value");

				RegistryState(value);
				previous = this.Current;
				InitCurrentState(value);
				DisposeNotUsedStates();
			}
		}
		private void InitCurrentState(ImageEditorState value)
        {
			current = value;
			current.ApplyOriginalState();
		}

		public void DisposeNotUsedStates()
        {
			// Loops over a copy because matching states are removed from allStates inside the
			// loop.
			foreach (ImageEditorState state in new ArrayList(allStates))
				if ((state != previous) && (state != start) && (state != Current))
                {
					state.Dispose();
					allStates.Remove(state);
				}
		}

		public void Dispose()
        {
			if (allStates != null)
            {
				foreach (ImageEditorState state in allStates)
					state.Dispose();
			}

			allStates = null;
			start = null;
			current = null;
			previous = null;
			GC.SuppressFinalize(this);
		}

		public bool IsChanged
        {
			get
            {
				// False after UndoAll, true whenever Current is another state.
				return (start != Current);
			}
		}
    }
}
