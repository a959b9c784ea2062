/*
 * Managed wrappers that own native memory and native objects and release them through the
 * IDisposable pattern. NAppLib and Nffmpeg each allocate raw storage with the C runtime's operator
 * new, construct a native object in it, and keep the pointer until disposal destructs and deletes
 * it. marshal_context keeps a list of objects and disposes the disposable ones together.
 * NativeBuffer frees a C runtime block, and UnicodeStringHolder frees an HGlobal copy of a string.
 * NAppLib also turns a null-terminated byte string from native code into a managed string and
 * raises AsciiDataEvent with it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

[assembly: CLSCompliant(false)]
[assembly: ComVisible(false)]
[assembly: AssemblyTitle("AppLib")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("AppLib")]
[assembly: AssemblyCopyright("Copyright (c)  2023")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: Guid("cdb854ec-579d-4bee-942b-9ccc363f217c")]
[assembly: AssemblyVersion("1.0.*")]
[assembly: AssemblyFileVersion("1.0.0.0")]
namespace msclr.interop
{
	internal class context_node_base
	{
		public static bool _Needs_Context = true;

		public context_node_base()
		{
		}
	}
	internal partial class marshal_context : IDisposable
	{
		/// <summary>
		/// MarshalToNative hands this list to MarshalHelper.marshal_as along with the source
		/// string, so anything placed in it is released when the context is disposed.
		/// </summary>
		internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

		private void Destroy()
		{
			// Only entries that implement IDisposable are released; other objects in the list are
			// left untouched. The list is emptied, so a second Dispose releases nothing again.
			foreach (object _current in _clean_up_list)
			{
				IDisposable disposable = _current as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			_clean_up_list.Clear();
		}

		/// <summary>
		/// With disposing false nothing happens, and the list entries are left alone.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Destroy();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The returned pointer comes straight from marshal_as, and the context's cleanup list
		/// travels with the call.
		/// </summary>
		public unsafe sbyte* MarshalToNative(string* _from)
		{
			return MarshalHelper.marshal_as(_from, _clean_up_list);
		}

		public partial class MarshalHelper
		{
		}
	}
	internal class NativeBuffer : context_node_base, IDisposable
	{
		/// <summary>
		/// The pointer must come from an allocation that the same C runtime's free can release.
		/// </summary>
		private unsafe sbyte* _ptr;

		public unsafe NativeBuffer(sbyte* ptr)
		{
			_ptr = ptr;
		}

		private unsafe void Destroy()
		{
			if (_ptr != null)
			{
				msvcr120.free(_ptr);
			}
		}

		private unsafe void FinalizeNative()
		{
			if (_ptr != null)
			{
				msvcr120.free(_ptr);
			}
		}

		/// <summary>
		/// Both branches free the same block when _ptr is non-null.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (_ptr != null)
				{
					msvcr120.free(_ptr);
				}
			}
			else
			{
				FinalizeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	internal class UnicodeStringHolder : context_node_base, IDisposable
	{
		private nint _ip;

		/// <summary>
		/// StringToHGlobalUni copies the string into unmanaged UTF-16 memory, and its address is
		/// written through _to_object. That caller pointer stays valid only until this holder frees
		/// _ip.
		/// </summary>
		public unsafe UnicodeStringHolder(char** _to_object, string _from_object)
		{
			_ip = Marshal.StringToHGlobalUni(_from_object);
			*_to_object = (char*)_ip;
		}

		private void Destroy()
		{
			if (_ip != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(_ip);
			}
		}

		private void FinalizeNative()
		{
			if (_ip != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(_ip);
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (_ip != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(_ip);
					// Zeroing _ip makes a later Dispose skip the free, so the block is released
					// once on this path.
					_ip = IntPtr.Zero;
				}
			}
			else
			{
				FinalizeNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace std
{
	internal struct NativeValue
	{
		[SpecialName]
		public unsafe static void Assign(NativeValue* target, NativeValue* source)
		{
			NativeMethods.AssignNativeValue(target, source);
		}
	}
}
namespace AppLib
{
	/// <summary>
	/// Plain field container with no behavior, and every value is read and written directly.
	/// </summary>
	public class NMediaInfo
	{
		public long duration;

		public int bitrate;

		public bool hasVideo;

		public int width;

		public int height;

		public float fps;

		public int videoBitrate;

		public bool hasAudio;

		public int audioBitrate;

		public int audioSampleRate;

		public int audioChannelCount;

		public int audioSampleFormat;
	}
	public class NAppLib : IDisposable
	{
		private DelegateCppAsciiData m_delegateCppAsciiData;

		private DelegateAsciiData m_asciiDataEvent;

		private unsafe CAppLib* m_pappLib;

		public unsafe NAppLib()
		{
			// Raw storage is allocated first and the native constructor runs in place. If
			// allocation returns null, m_pappLib ends up null.
			CAppLib* ptr = (CAppLib*)msvcr120.OperatorNew(56u);
			bool constructed = false;
			CAppLib* pappLib;
			try
			{
				if (ptr != null)
				{
					pappLib = CAppLib.Construct(ptr);
				}
				else
				{
					pappLib = null;
				}
				constructed = true;
			}
			finally
			{
				// constructed stays false only if Construct throws, so the raw block is freed here
				// instead of leaking; on success ownership passes to m_pappLib.
				if (!constructed)
				{
					msvcr120.OperatorDelete(ptr);
				}
			}
			m_pappLib = pappLib;
		}

		/// <summary>
		/// Destruct runs the native destructor, and OperatorDelete then returns the storage.
		/// Clearing m_pappLib makes any later call here a no-op.
		/// </summary>
		private unsafe void Destroy()
		{
			CAppLib* pappLib = m_pappLib;
			if (pappLib != null)
			{
				CAppLib.Destruct(pappLib);
				msvcr120.OperatorDelete(pappLib);
				m_pappLib = null;
			}
		}

		private unsafe void FinalizeNative()
		{
			CAppLib* pappLib = m_pappLib;
			if (pappLib != null)
			{
				CAppLib.Destruct(pappLib);
				msvcr120.OperatorDelete(pappLib);
				m_pappLib = null;
			}
		}

		public event DelegateAsciiData AsciiDataEvent
		{
			// Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls
			// cannot lose each other's delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_asciiDataEvent = (DelegateAsciiData)Delegate.Combine(m_asciiDataEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_asciiDataEvent = (DelegateAsciiData)Delegate.Remove(m_asciiDataEvent, value);
			}
		}

		[SpecialName]
		protected void raise_AsciiDataEvent(string asciiData, double currentSeconds)
		{
			// Copying to a local means a removal between the null check and the call cannot leave
			// a null delegate to invoke.
			DelegateAsciiData asciiDataEvent = m_asciiDataEvent;
			if (asciiDataEvent != null)
			{
				asciiDataEvent(asciiData, currentSeconds);
			}
		}

		private unsafe void CallbackAsciiData(sbyte* pdata, double currentSeconds)
		{
			// The string is built from the bytes up to the first zero byte, using the runtime's
			// default encoding for sbyte pointers.
			string asciiData = new string(pdata);
			DelegateAsciiData asciiDataEvent = m_asciiDataEvent;
			if (asciiDataEvent != null)
			{
				asciiDataEvent(asciiData, currentSeconds);
			}
		}

		/// <summary>
		/// The finalizer path and the disposing path end the same way: the native object is
		/// destructed, deleted and the field cleared.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				FinalizeNative();
				return;
			}
			CAppLib* pappLib = m_pappLib;
			if (pappLib != null)
			{
				CAppLib.Destruct(pappLib);
				msvcr120.OperatorDelete(pappLib);
				m_pappLib = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Native-side callback signature: a byte string pointer plus the time value that is
		/// forwarded unchanged to DelegateAsciiData.
		/// </summary>
		private unsafe delegate void DelegateCppAsciiData(sbyte* pdata, double currentSeconds);
	}
	public partial class Nffmpeg : IDisposable
	{
		private unsafe Cffmpeg* m_pffmpeg;

		public unsafe Nffmpeg()
		{
			// Same allocate-then-construct pattern as NAppLib. The raw block is deleted only if
			// Construct throws.
			Cffmpeg* ptr = (Cffmpeg*)msvcr120.OperatorNew(72u);
			bool constructed = false;
			Cffmpeg* pffmpeg;
			try
			{
				if (ptr != null)
				{
					pffmpeg = Cffmpeg.Construct(ptr);
				}
				else
				{
					pffmpeg = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					msvcr120.OperatorDelete(ptr);
				}
			}
			m_pffmpeg = pffmpeg;
		}

		/// <summary>
		/// The owned pointer is passed as is, and this call neither frees nor clears m_pffmpeg.
		/// </summary>
		public unsafe void CloseContext()
		{
			Cffmpeg.CloseContext(m_pffmpeg);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace std
{
	internal struct NativeHandle
	{
		[SpecialName]
		public unsafe static void Assign(NativeHandle* target, NativeHandle* source)
		{
			NativeMethods.AssignNativeHandle(target, source);
		}
	}
}
namespace AppLib
{
	/// <summary>
	/// Receives the converted text and the currentSeconds value exactly as CallbackAsciiData got
	/// them.
	/// </summary>
	public delegate void DelegateAsciiData(string asciiData, double currentSeconds);
}
