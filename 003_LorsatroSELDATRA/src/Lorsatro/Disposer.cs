using System;
using Lorsatro;

namespace Lorsatro
{
	/// <summary>
	/// Manages the lifetime of a given object.
	/// </summary>
	/// <remarks>
	/// To be used in a using() block for instance.
	/// </remarks>
	/// <typeparam name="T">The type of the managed object.</typeparam>
	public class Disposer<T> : IDisposable
		where T : class
	{
		/// <summary>
		/// Gets or sets the managed object.
		/// </summary>
		/// <value>The managed object.</value>
		public T Object { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="Disposer{T}"/> class.
		/// </summary>
		/// <param name="obj">The object to manage.</param>
		/// <exception cref="ArgumentNullException">If argument <paramref name="obj"/> is null.</exception>
		public Disposer( T obj )
		{
			// Object is never null between construction and Dispose.
			Object = Enforce.NotNull( obj );
		}

		/// <summary>
		/// Disposes the managed object.
		/// </summary>
		public void Dispose()
		{
			// An object that is not IDisposable is simply released.
			var disp = Object as IDisposable;
			if( disp != null ) 
				disp.Dispose();
			// Object becomes null, so a second Dispose does nothing.
			Object = null;
		}
	}
}
