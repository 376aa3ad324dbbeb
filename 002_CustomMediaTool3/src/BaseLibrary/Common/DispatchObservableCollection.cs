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
    /// Collection whose change notifications are always raised on the dispatcher of the thread that
    /// constructed it, so bound UI controls can be updated from worker threads.
    /// </summary>
    public class DispatchObservableCollection<T> : ObservableCollection<T>
    {
        protected Dispatcher _dispatcher;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the DispatchObservableCollection class.
        /// </summary>
        public DispatchObservableCollection()
            : base()
        {
            InitializeEventDispatcher();
        }

        /// <summary>
        /// Initializes a new instance of the DispatchObservableCollection class that contains elements copied from the
        /// specified collection.
        /// </summary>
        /// <param name="collection">The collection from which the elements are copied.</param>
        public DispatchObservableCollection(IEnumerable<T> collection)
            : base(collection)
        {
            InitializeEventDispatcher();
        }

        /// <summary>
        /// Initializes a new instance of the DispatchObservableCollection class that contains elements copied from the
        /// specified list.
        /// </summary>
        /// <param name="list">The list from which the elements are copied.</param>
        public DispatchObservableCollection(List<T> list)
            : base(list)
        {
            InitializeEventDispatcher();
        }
        #endregion Constructors

        #region Private Methods
        private void InitializeEventDispatcher()
        {
            // Captures the constructing thread's dispatcher, so the collection must be created on
            // the UI thread for notifications to reach the UI.
            _dispatcher = Dispatcher.CurrentDispatcher;
        }
        #endregion Private Methods

        #region Protected Methods
        /// <summary>
        /// Raises the CollectionChanged event.
        /// </summary>
        /// <param name="e">Details of the event.</param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (IsValidAccess())
            {
                base.OnCollectionChanged(e);
                return;
            }

            // Re-enters this method on the owning thread, where IsValidAccess passes and the base
            // event fires.
            Action<NotifyCollectionChangedEventArgs> action = OnCollectionChanged;
            // Invoke is synchronous: the calling thread blocks until the notification has run on
            // the owning thread.
            _dispatcher.Invoke(DispatcherPriority.Background, action, e);
        }

        /// <summary>
        /// Checks if access is valid.
        /// </summary>
        /// <returns>Returns a boolean indicating if access is valid.</returns>
        private bool IsValidAccess()
        {
            // A null dispatcher is treated as valid access, so notifications then fire on the
            // current thread.
            return _dispatcher == null || _dispatcher.Thread == Thread.CurrentThread;
        }
        #endregion Protected Methods
    }
}
