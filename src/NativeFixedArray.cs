using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ProPresenterCore.ProCore.Interop
{
	/// <summary>
	///     A class used to wrap fixed array values from native code
	///     This represents indexable constant length arrays
	/// </summary>
	/// <typeparam name="M">The managed type of the value</typeparam>
	/// <typeparam name="N">The type of the unmanaged value</typeparam>
	public class NativeFixedArray<M, N> : IReadOnlyList<M> where M : class where N : struct
	{
		/// <summary>
		/// Called with an element address and false, so created elements wrap memory they do not
		/// own.
		/// </summary>
		private readonly Func<IntPtr, bool, M> _createFunc;

		private readonly IntPtr _ptr;
		private readonly int _count;
		
		/// <summary>
		/// The array does not own ptr; the native block must outlive this object and every element
		/// taken from it.
		/// </summary>
		internal NativeFixedArray(Func<IntPtr, bool, M> createFunc, IntPtr ptr, int count)
		{
			_createFunc = createFunc;
			_ptr = ptr;
			_count = count;
		}

		/// <summary>
		/// Element address is base plus stride times index, e.g. a stride of 8 and index 3 gives
		/// ptr + 24. The index is not range checked, and each access creates a new wrapper.
		/// </summary>
		public M this[int index] =>
			_createFunc.Invoke(_ptr + (Marshal.SizeOf<N>()*index), false);

		public int Count => _count;

		IEnumerator<M> IEnumerable<M>.GetEnumerator()
		{
			for (var i = 0; i < _count; i++)
			{
				yield return this[i];
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<M>) this).GetEnumerator();
		}
	}
}
