using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace BaseLibrary.Common
{
    /// <summary>
    /// Changes may be made from any thread, but CollectionChanged is raised on the thread that
    /// constructed the collection.
    /// </summary>
    public class DispatchObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// A dispatcher to allow the CollectionChanged event to be raised on the right thread.
        /// </summary>
        protected Dispatcher _dispatcher;

        /// <summary>
        /// Creates a new instance of the <see cref="DispatchObservableCollection{T}"/> with a 
        /// <see cref="Dispatcher"/> to handle changes on the correct thread.
        /// </summary>
        public DispatchObservableCollection()
            : base()
        {
            this.InitializeEventDispatcher();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DispatchObservableCollection{T}"/>
        /// with a <see cref="Dispatcher"/> to handle changes on the correct thread, 
        /// that contains a specified collection.
        /// </summary>
        /// <param name="collection">A collection to initialize the collection with.</param>
        public DispatchObservableCollection(IEnumerable<T> collection)
            : base(collection)
        {
            this.InitializeEventDispatcher();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DispatchObservableCollection{T}"/>
        /// with a <see cref="Dispatcher"/> to handle changes on the correct thread,
        /// that contains a specified list.
        /// </summary>
        /// <param name="list">A list to initialize the collection with.</param>
        public DispatchObservableCollection(List<T> list)
            : base(list)
        {
            this.InitializeEventDispatcher();
        }

        /// <summary>
        /// Stores the <see cref="Dispatcher"/> of the current thread. 
        /// Requires a reference to 
        /// PresentationFramework, PresentationCore, WindowBase and System.Xaml.
        /// </summary>
        private void InitializeEventDispatcher()
        {
            // CurrentDispatcher returns or creates the dispatcher of the constructing thread, so
            // build the collection on the UI thread. If built on a worker thread, events go to
            // that worker's dispatcher, which must be running for them to be delivered.
            this._dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Raises the <see cref="ObservableCollection{T}.CollectionChanged"/> event.
        /// </summary>
        /// <param name="e">
        /// A <see cref="NotifyCollectionChangedEventArgs"/> that contains the 
        /// argument to provide in the event.
        /// <remarks>
        /// If called from another thread, the event is raised on the thread 
        /// of the internal <see cref="Dispatcher"/>.
        /// </remarks>
        /// </param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!this.IsValidAccess())
            {
                // Invoke blocks the changing thread until the handlers finish. The re-entered call
                // then passes the thread check and raises the event through the base class.
                Action<NotifyCollectionChangedEventArgs> notify = this.OnCollectionChanged;
                this._dispatcher.Invoke(notify, e);
                return;
            }

            base.OnCollectionChanged(e);
        }

        /// <summary>
        /// Checks if the thread is valid to send the event.
        /// </summary>
        /// <returns>
        /// True if the current thread is the one associated with the 
        /// internal <see cref="Dispatcher"/> or that <see cref="Dispatcher"/>
        /// is null.
        /// </returns>
        /// <remarks>
        /// The null check is just as a fallback, it really shouldn't be null.
        /// </remarks>
        private bool IsValidAccess()
        {
            // With a null dispatcher, the event is raised on whichever thread made the change.
            return (this._dispatcher == null || this._dispatcher.Thread == Thread.CurrentThread);
        }
    }
}
