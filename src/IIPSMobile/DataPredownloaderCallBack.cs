/*
 * Relays notices from a native pre-downloader to a managed
 * IIPSMobileDataPreDownloadCallBackInterface listener. The constructor holds the listener in a
 * GCHandle. CreateCppDataPredownloaderoCallBack then registers the five static handlers and that
 * handle's pointer with native code and stores the returned object in mCallBack. Each handler
 * turns the handle pointer back into the listener and forwards the call, copying native structs
 * into managed ones where it is given a pointer. DeleteCppDataPredownloaderoCallBack or the
 * finalizer gets the handle back from the native object, frees it, then destroys that object.
 */
using System;
using System.Runtime.InteropServices;

namespace IIPSMobile
{
	/// <summary>
	/// Hands the native pre-downloader's notices on to an IIPSMobileDataPreDownloadCallBackInterface.
	/// </summary>
	public class DataPredownloaderCallBack
	{
		/// <summary>
		/// Each signature takes first the handle pointer that was passed at creation, which native
		/// code hands back unchanged.
		/// </summary>
		internal delegate void OnGetNewPreDownloadInfoFunc(IntPtr gcHandle, IntPtr newVersionInfo);
		internal delegate void OnPreDownloadErrorFunc( IntPtr gcHandle, System.UInt32 errorCode);
		internal delegate void OnPreDownloadProgressFunc(IntPtr gcHandle, System.UInt32 currentSize, System.UInt32 totalSize);
		internal delegate void OnPreDownloadStopSuccessFunc(IntPtr gcHandle);
		internal delegate void OnPreDownloadSuccessFunc(IntPtr gcHandle, IntPtr newVersion);

	    // One per native thread, so notices on two threads at once each reach their own listener.
	    [ThreadStatic]
	    static IIPSMobileDataPreDownloadCallBackInterface mImpCB = null;

        /// <summary>
        /// Returns the native object pointer that is kept in mCallBack, or zero if creation gives
        /// none.
        /// </summary>
        [DllImport("apollo", ExactSpelling = true)]
		private static extern IntPtr CreateDataPredownloaderCallBack(OnGetNewPreDownloadInfoFunc onGetNewPreDownloadInfoFunc,
		                                            OnPreDownloadProgressFunc onPreDownloadProgressFunc,
		                                            OnPreDownloadErrorFunc onPreDownloadErrorFunc,
		                                            OnPreDownloadSuccessFunc onPreDownloadSuccessFunc,
		                                            OnPreDownloadStopSuccessFunc onPreDownloadStopSuccess,
		                                            System.IntPtr gcHandle);

        [DllImport("apollo", ExactSpelling = true)]
		private static extern void DestroyDataPredownloaderCallBack(System.IntPtr callback);

        /// <summary>
        /// Gets the handle pointer that the native object was given, so it can be freed through
        /// what native code holds.
        /// </summary>
        [DllImport("apollo", ExactSpelling = true)]
		private static extern System.IntPtr GetDataPredownloaderCallBackGCHandle(System.IntPtr callback);

		// Held for the life of the class so that native code never calls a collected delegate.
		private static OnGetNewPreDownloadInfoFunc getNewPreDownloadInfoFunc = OnGetNewPreDownloadInfo;
		private static OnPreDownloadProgressFunc preDownloadProgressFunc = OnPreDownloadProgress;
		private static OnPreDownloadErrorFunc preDownloadErrorFunc = OnPreDownloadError;
		private static OnPreDownloadSuccessFunc preDownloadSuccessFunc = OnPreDownloadSuccess;
		private static OnPreDownloadStopSuccessFunc preDownloadStopSuccessFunc = OnPreDownloadStopSuccess;

		/// <summary>
		/// Zero means the native object was never created or has been destroyed; both cleanup paths
		/// test this before touching native code.
		/// </summary>
		public System.IntPtr mCallBack = System.IntPtr.Zero;

		/// <summary>
		/// Pointer form of the listener's GCHandle, cleared once deletion has freed that handle.
		/// </summary>
		System.IntPtr pManagedObject = System.IntPtr.Zero;

		public DataPredownloaderCallBack(IIPSMobileDataPreDownloadCallBackInterface imp)
		{
			// A Normal handle keeps imp alive while native code holds its pointer; the pointer is
			// passed at creation and comes back as the gcHandle argument of every static handler.
			pManagedObject =GCHandle.ToIntPtr(GCHandle.Alloc(imp, GCHandleType.Normal));
		}

		/// <summary>
		/// Frees the listener handle and the native object if neither Delete nor a failed creation
		/// has already settled them.
		/// </summary>
		~DataPredownloaderCallBack()
		{
			if( mCallBack != System.IntPtr.Zero )
			{
				// The handle is read before DestroyDataPredownloaderCallBack, because mCallBack
				// cannot be queried once destroyed.
				System.IntPtr gcHandle = GetDataPredownloaderCallBackGCHandle(mCallBack);
				GCHandle.FromIntPtr(gcHandle).Free();
				DestroyDataPredownloaderCallBack(mCallBack);
				mCallBack = System.IntPtr.Zero;
			}
			else if( pManagedObject != System.IntPtr.Zero )
			{
				// Never created: the handle taken in the constructor is still held.
				GCHandle.FromIntPtr(pManagedObject).Free();
			}
		}
		
        /// <summary>
        /// Must follow the constructor, since the handle pointer sent here is what lets each
        /// handler find the listener.
        /// </summary>
        public void CreateCppDataPredownloaderoCallBack()
		{
			mCallBack = CreateDataPredownloaderCallBack(getNewPreDownloadInfoFunc,
					                                    preDownloadProgressFunc,
			                                            preDownloadErrorFunc,
					                                    preDownloadSuccessFunc,
					                                    preDownloadStopSuccessFunc,
			                                            pManagedObject);
		}

		/// <summary>
		/// Does nothing if nothing was created; otherwise it frees, destroys and clears the fields
		/// in the same order as the finalizer.
		/// </summary>
		public void DeleteCppDataPredownloaderoCallBack()
		{
			if( mCallBack != System.IntPtr.Zero )
			{
				System.IntPtr gcHandle = GetDataPredownloaderCallBackGCHandle(mCallBack);
				GCHandle.FromIntPtr(gcHandle).Free();
				DestroyDataPredownloaderCallBack(mCallBack);
				mCallBack = System.IntPtr.Zero;
				// Clearing this as well stops the finalizer's second branch from freeing the same
				// handle a second time.
				pManagedObject = System.IntPtr.Zero;
			}
		}

		/// <summary>
		/// Marked for Mono's ahead-of-time platforms, where native code can only call static
		/// methods. The info pointer is copied into a managed NEWPREDOWNLOADINFO before the
		/// listener sees it.
		/// </summary>
		[MonoPInvokeCallback(typeof(DataPredownloaderCallBack.OnGetNewPreDownloadInfoFunc))]
		public static void OnGetNewPreDownloadInfo(System.IntPtr gcHandle, System.IntPtr newVersionInfo)
		{
			// Each handler sets this thread's mImpCB to the target of the handle it was given.
			mImpCB =(IIPSMobileDataPreDownloadCallBackInterface)GCHandle.FromIntPtr(gcHandle).Target;
			NEWPREDOWNLOADINFO info = Marshal.PtrToStructure<NEWPREDOWNLOADINFO>(newVersionInfo);
			mImpCB.OnGetNewPreDownloadInfo(info);
		}

		[MonoPInvokeCallback(typeof(DataPredownloaderCallBack.OnPreDownloadProgressFunc))]
		public static void OnPreDownloadProgress(System.IntPtr gcHandle, System.UInt32 currentSize, System.UInt32 totalSize)
		{
			mImpCB =(IIPSMobileDataPreDownloadCallBackInterface)GCHandle.FromIntPtr(gcHandle).Target;
			// Both sizes are passed on as unsigned 32-bit values, unchanged.
			mImpCB.OnPreDownloadProgress(currentSize, totalSize);
		}

		[MonoPInvokeCallback(typeof(DataPredownloaderCallBack.OnPreDownloadErrorFunc))]
		public static void OnPreDownloadError(System.IntPtr gcHandle, System.UInt32 errorCode)
		{
			mImpCB =(IIPSMobileDataPreDownloadCallBackInterface)GCHandle.FromIntPtr(gcHandle).Target;
			mImpCB.OnPreDownloadError(errorCode);
		}

		[MonoPInvokeCallback(typeof(DataPredownloaderCallBack.OnPreDownloadSuccessFunc))]
		public static void OnPreDownloadSuccess(System.IntPtr gcHandle, System.IntPtr newVersion)
		{
			mImpCB =(IIPSMobileDataPreDownloadCallBackInterface)GCHandle.FromIntPtr(gcHandle).Target;
			// The version pointer is copied into a managed PREAPPVERSION by the struct's
			// marshalled layout.
			PREAPPVERSION pv = Marshal.PtrToStructure<PREAPPVERSION>(newVersion);
			mImpCB.OnPreDownloadSuccess(pv);
		}

		/// <summary>
		/// This notice carries no data beyond the handle that identifies its listener.
		/// </summary>
		[MonoPInvokeCallback(typeof(DataPredownloaderCallBack.OnPreDownloadStopSuccessFunc))]
		public static void OnPreDownloadStopSuccess(System.IntPtr gcHandle)
		{
			mImpCB =(IIPSMobileDataPreDownloadCallBackInterface)GCHandle.FromIntPtr(gcHandle).Target;
			mImpCB.OnPreDownloadStopSuccess();
		}
	}
}
