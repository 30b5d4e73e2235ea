using System;

namespace Lorsatro
{
	/// <summary>
	/// Helper class to ensure that object is disposed at the exit of the method.
	/// </summary>
	/// <typeparam name="T">Type of the object that we want to track.</typeparam>
	public class Disposer<T>: IDisposable where T: class
	{
        /// <summary>
        /// Wrapped instance.
        /// </summary>
        private T _object;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Disposer&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="obj">The object to wrap.</param>
        public Disposer(T obj)
        {
            Object = Enforce.NotNull(obj);
        }

        /// <summary>
        /// Gets or sets the wrapped object.
        /// </summary>
        /// <value>The object.</value>
        public T Object
        {
            get { return _object; }
            private set { _object = value; }
        }

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, 
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // An object that does not implement IDisposable is only released, not disposed.
            IDisposable disposable = Object as IDisposable;
            
            if (disposable != null)
            {
                disposable.Dispose();
            }

            // Afterwards Object reads null, and a second Dispose does nothing.
            Object = null;
        }

        #endregion

    }
}
