/*
 * Static helpers that let managed code drive a native module by reaching into raw native objects
 * at fixed byte offsets. Native entry points for heaps, critical sections, COM strings and
 * variants, windows, archives and string objects are declared as externs, and small managed bodies
 * wrap them with bounds checks, overflow checks and HRESULT conversion. Argument and result
 * exchange for dynamic invocation runs through GCHandle slots that hold parallel value and Type
 * lists, and typed arrays are serialized through an archive in bounded chunks. Module startup and
 * shutdown share the static fields below: a reference-counted lock guards an exit-function list
 * whose begin and end pointers are stored encoded, so the list initializers must run before
 * anything is appended.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Assemblies;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Management;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using Microsoft.CSharp;
using Microsoft.VisualC.MFC;
using System.Windows.Controls;
using ATL;
using c;

internal partial class Module1
{
  [FixedAddressValueType]
  internal static a.hy nativeModuleData;

  /// <summary>
  /// End pointer of the app-domain exit-function list, one slot past the last registered function.
  /// It is stored in encoded form by _initatexit_app_domain, so it has to go through DecodePointer
  /// before it can be used.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe delegate*<void>* __onexitend_app_domain;

  /// <summary>
  /// Raw GCHandle value for the lock object. LockGetHandle wraps it in a GCHandle only when it is
  /// non-null, and LockSet clears it to null before handing the new object to kot.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe void* lockHandle;

  /// <summary>
  /// Count of outstanding LockAddRef calls. LockAddRef resets it to 0 when the lock is not yet
  /// initialized, and LockRelease calls kov when the count drops back to 0.
  /// </summary>
  [FixedAddressValueType]
  internal static int lockRefCount;

  /// <summary>
  /// Capacity of the app-domain exit list in 4-byte slots. It starts at 32 to match the 128-byte
  /// block that _initatexit_app_domain allocates, and _atexit_helper raises it whenever it
  /// reallocates the block.
  /// </summary>
  [FixedAddressValueType]
  internal static uint __exit_list_size_app_domain;

  /// <summary>
  /// Start of the app-domain exit-function block, kept encoded in the same way as the end pointer.
  /// At first it holds the same value as the end pointer, which means the list is empty.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe delegate*<void>* __onexitbegin_app_domain;

  /// <summary>
  /// Progress state of vtable setup. ResetInitializedVtables sets it back to Progress.NotStarted.
  /// </summary>
  [FixedAddressValueType]
  internal static Progress initializedVtables;

  /// <summary>
  /// 0/1 flag for app-domain teardown. OnDomainUnload sets it to 1 with Interlocked.Exchange, so
  /// the exit callbacks run for the first unload event only.
  /// </summary>
  [FixedAddressValueType]
  internal static int uninitialized;

  [FixedAddressValueType]
  internal static Progress initializedNative;

  /// <summary>
  /// Non-zero value that lets OnDomainUnload run its teardown. While it is 0, unload events do
  /// nothing.
  /// </summary>
  [FixedAddressValueType]
  internal static int isDefaultDomain;

  [FixedAddressValueType]
  internal static Progress initializedPerProcess;

  [FixedAddressValueType]
  internal static bool hasNative;

  [FixedAddressValueType]
  internal static Progress initializedPerAppDomain;

    /// <summary>
    /// Reverses EncodePointer. The exit-list helpers call it on the stored begin and end pointers
    /// before they do any pointer arithmetic.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer"), System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical, System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public unsafe static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Encodes a pointer for storage. Every write to the exit-list begin and end fields goes
    /// through it, so readers must decode those fields before use.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer"), System.Security.SuppressUnmanagedCodeSecurity, System.Security.SecurityCritical, System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public unsafe static extern void* EncodePointer(void* _Ptr);



    /// <summary>
    /// Returns non-zero on success. CComCriticalSectionInit turns a zero result into an HRESULT
    /// built from GetLastError.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);



    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CAtlComModule* CAtlComModuleConstruct(CAtlComModule* p0);



    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CAtlComModuleTerm(CAtlComModule* p0);



    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CAtlComModuleDestruct(CAtlComModule* p0);



    /// <summary>
    /// Externs with CallingConvention.ThisCall take the target object as p0, which matches a native
    /// member function's hidden this pointer. The bodies further down pass raw object pointers cast
    /// to the expected type.
    /// </summary>
    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CStringDestruct(cm* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern cm* CStringConstruct(cm* p0, char* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern cm* CStringConstruct(cm* p0, cm* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern cm* CStringConstruct(cm* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern char* CSimpleStringGetBuffer(fi* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CSimpleStringSetString(fi* p0, char* p1);



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AfxOleInit();



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* GetProcessHeap();



    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern AFX_MODULE_STATE* AfxGetStaticModuleState();



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void free(void* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int UnregisterClassW(char* p0, HINSTANCE__* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int HeapDestroy(void* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void COleControlSiteOnHandleDestroyed(COleControlSite* p0);



    /// <summary>
    /// Arguments are the heap handle, the allocation flags and the byte count. CWin32HeapAllocate
    /// always passes flags 0 and reads the heap handle from offset 4 of the heap object.
    /// </summary>
    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* HeapAlloc(void* p0, uint p1, uint p2);

    /// <summary>
    /// AtlRaiseException calls this with no exception arguments (count 0 and a null array), so only
    /// the code and the flags reach the handler.
    /// </summary>
    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void RaiseException(uint p0, uint p1, uint p2, uint* p3);



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void AfxThrowMemoryException();

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* HeapReAlloc(void* p0, uint p1, void* p2, uint p3);

    /// <summary>
    /// Returns the BSTR's length in bytes rather than in characters. CComBSTRCopy pairs it with
    /// SysAllocStringByteLen so the copy keeps exactly the same byte length.
    /// </summary>
    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint SysStringByteLen(char* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void AfxThrowOleException(int p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void AfxThrowInvalidArgException();



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern AFX_MAINTAIN_STATE2* AfxMaintainStateConstruct(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void AfxMaintainStateDestruct(AFX_MAINTAIN_STATE2* p0);



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint GetLastError();



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void AfxEnableControlContainer(COccManager* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __ExceptionPtrDestroy(void* p0);



    /// <summary>
    /// Copies one variant into another and returns an HRESULT. The CComVariant helpers below differ
    /// only in whether a negative result throws.
    /// </summary>
    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void delete(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void delete(void* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint HeapSize(void* p0, uint p1, void* p2);



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

    /// <summary>
    /// Native allocation operator, escaped with @ because new is a C# keyword. NativeAllocate and
    /// CreateParentWindow allocate through it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* @new(uint p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CWinFormsControlSiteOnHandleCreated(CWinFormsControlSite* p0);



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CWinApp* CWinAppConstruct(CWinApp* p0, char* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CWinAppInitInstance(CWinApp* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CWinAppDestruct(CWinApp* p0);
    


    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int HeapFree(void* p0, uint p1, void* p2);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int InitCommonControlsEx(tagINITCOMMONCONTROLSEX* p0);



    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void NativeDelete(void* p0, uint p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern cm* CStringAssign(cm* p0, char* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern char* CSimpleStringGetString(fi* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CStringCompare(cm* p0, char* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern IAtlStringMgr* CStringGetManager(cm* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern cm* CStringConstruct(cm* p0, sbyte* p1, IAtlStringMgr* p2);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern cm* CStringAssign(cm* p0, cm* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CSimpleStringGetLength(fi* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern cm* CStringConstruct(cm* p0, IAtlStringMgr* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CSimpleStringConcatenate(fi* p0, char* p1, int p2, char* p3, int p4);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int StringLength(char* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CSimpleStringDestruct(fi* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern fi* CSimpleStringConstruct(fi* p0, IAtlStringMgr* p1);



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int DestroyWindow(HWND__* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AfxMessageBox(char* p0, uint p1, uint p2);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern long _mktime64(tm* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern IAtlStringMgr* AfxGetStringManager();

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int _localtime64_s(tm* p0, long* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern cm* CStringLeft(cm* p0, cm* p1, int p2);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern cm* CStringRight(cm* p0, cm* p1, int p2);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern cm* CStringTrim(cm* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CStringFind(cm* p0, char* p1, int p2);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CStringReplace(cm* p0, char* p1, char* p2);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern cm* CStringAppend(cm* p0, char* p1);



    /// <summary>
    /// Serializes string elements through the archive for ArraySerialize(st*). The same call serves
    /// both loading and storing, depending on the archive's mode.
    /// </summary>
    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void SerializeStringElements(CArchive* p0, cm* p1, int p2);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* AllocateExceptionObject(uint p0);



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void AfxThrowArchiveException(int p0, char* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxDetectRethrow(void* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int* _errno();

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo();

    /// <summary>
    /// Returns the number of bytes actually read. CArchiveEnsureRead and the SerializeElements
    /// loops treat any short count as a failure.
    /// </summary>
    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint CArchiveRead(CArchive* p0, void* p1, uint p2);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CArchiveWrite(CArchive* p0, void* p1, uint p2);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern uint CArchiveReadCount(CArchive* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CArchiveWriteCount(CArchive* p0, uint p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CObList* CObListConstruct(CObList* p0, int p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern __POSITION* CObListAddTail(CObList* p0, CObject* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CObListRemoveAll(CObList* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CObListDestruct(CObList* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void NativeDelete(void* p0);



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CWnd* CWndFromHandle(HWND__* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SetRect(tagRECT* p0, int p1, int p2, int p3, int p4);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int LockWindowUpdate(HWND__* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CWnd* CWndConstruct(CWnd* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CWndShowWindow(CWnd* p0, int p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CWndDestruct(CWnd* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int EnableWindow(HWND__* p0, int p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern cm* CStringConstruct(cm* p0, sbyte* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CGdiObjectDeleteObject(CGdiObject* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CWndOnDestroy(CWnd* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CWndOnSetFocus(CWnd* p0, CWnd* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CWndDefault(CWnd* p0);



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetClientRect(HWND__* p0, tagRECT* p1);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int KillTimer(HWND__* p0, uint p1);



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CRuntimeClass* CWndGetThisClass();



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CWndCreate(CWnd* p0, char* p1, char* p2, uint p3, tagRECT* p4, CWnd* p5, uint p6, CCreateContext* p7);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CWndModifyStyle(CWnd* p0, uint p1, uint p2, int p3);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HWND__* GetDesktopWindow();

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AfxIsModuleDll();

    /// <summary>
    /// Reason 1 is process attach and 0 is process detach, as used by PostDllMainConstruct and
    /// PostDllMainDestruct.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HINSTANCE__* AfxGetInstanceHandleHelper();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_wait(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* _getFiberPtrId();

    /// <summary>
    /// Runs the C runtime's exit processing without ending the process. NativeExitCallback calls it
    /// only while jbv is set.
    /// </summary>
    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();



    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void abort();



    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();




    /// <summary>
    /// Releases the exception object held by self through __ExceptionPtrDestroy.
    /// </summary>
    internal static unsafe void ExceptionPtrDestruct(std.exception_ptr* self)
    {
      __ExceptionPtrDestroy(self);
    }

    /// <summary>
    /// Copies _Rhs into self through __ExceptionPtrCopy and returns self, so chained assignment
    /// works like the native operator.
    /// </summary>
    [SpecialName]
    internal static unsafe std.exception_ptr* ExceptionPtrAssign(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
      __ExceptionPtrCopy(self, _Rhs);
      return self;
    }

    /// <summary>
    /// Copies the first pointer-sized word of the container into the iterator, which links the
    /// iterator to its container. When _Parent is null the iterator is left untouched.
    /// </summary>
    internal static unsafe void IteratorAdopt(std._Iterator_base12* self, std._Container_base12* _Parent)
    {
      if (_Parent != null)
      {
        *(void**)self = *(void**)_Parent;
      }
    }

    /// <summary>
    /// Converts a Win32 error code to an HRESULT by keeping the low 16 bits and setting the failure
    /// and facility bits. For example, x = 5 gives 0x80070005, which is returned as the int
    /// -2147024891.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
      uint result;
      // Zero and any value with the top bit set, which reads as negative once cast to int, are
      // treated as already being HRESULTs and are returned unchanged.
      if ((int)x <= 0)
      {
        result = x;
      }
      else
      {
        result = ((x & 65535U) | 2147942400U);
      }
      return (int)result;
    }

    /// <summary>
    /// Multiplies in 64 bits, so an overflow can be detected before truncating. For example, 65536
    /// × 65536 = 4294967296, which exceeds uint.MaxValue, so the failure code is returned and
    /// *piResult is not written.
    /// </summary>
    internal unsafe static int ULongMult(uint* piResult, uint iLeft, uint iRight)
    {
      ulong product = (ulong)iLeft * (ulong)iRight;
      int result;
      if (product > uint.MaxValue)
      {
        result = -2147024362;
      }
      else
      {
        *piResult = (uint)product;
        result = 0;
      }
      return result;
    }

    /// <summary>
    /// Same checked multiply as ULongMult. *piResult is written only when the product fits in 32
    /// bits, and the method returns 0 in that case.
    /// </summary>
    internal static unsafe int SizeTMult(uint* piResult, uint iLeft, uint iRight)
    {
      ulong product = (ulong)iLeft * (ulong)iRight;
      int result;
      if (product > uint.MaxValue)
      {
        result = -2147024362;
      }
      else
      {
        *piResult = (uint)product;
        result = 0;
      }
      return result;
    }

    /// <summary>
    /// Raises a structured exception with no arguments. StringBufferCharAt uses it, passing flags
    /// 1, for an out-of-range index.
    /// </summary>
    internal unsafe static void AtlRaiseException(uint dwExceptionCode, uint dwExceptionFlags)
    {
      RaiseException(dwExceptionCode, dwExceptionFlags, 0, null);
    }

    /// <summary>
    /// The one HRESULT value matched here goes to AfxThrowMemoryException. Every other value goes
    /// to AfxThrowOleException with the HRESULT attached.
    /// </summary>
    internal static void AtlThrowImpl(int hr)
    {
      if (hr == -2147024882)
      {
        AfxThrowMemoryException();
      }
      // This line runs after the memory branch only if AfxThrowMemoryException returns. It is the
      // normal path for every other HRESULT.
      AfxThrowOleException(hr);
    }

    /// <summary>
    /// Does nothing. The critical section is released only through CComCriticalSectionTerm, which
    /// must be called separately.
    /// </summary>
    internal unsafe static void CComCriticalSectionDestruct(CComCriticalSection* self)
    {
    }

    /// <summary>
    /// Treats self as a raw critical section, with 0 for the spin count and 0 for the flags.
    /// Returns 0 on success and an HRESULT on failure.
    /// </summary>
    internal unsafe static int CComCriticalSectionInit(CComCriticalSection* self)
    {
      int result;
      if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)self, 0U, 0U) != 0)
      {
        result = 0;
      }
      else
      {
        // Reads the thread's last error right after the failed call, before any other API can
        // overwrite it.
        uint lastError = GetLastError();
        uint hr;
        if ((int)lastError <= 0)
        {
          hr = lastError;
        }
        else
        {
          // Same conversion as HRESULT_FROM_WIN32, written inline. For example, error 8 becomes
          // 0x80070008.
          hr = ((lastError & 65535U) | 2147942400U);
        }
        result = (int)hr;
      }
      return result;
    }

    /// <summary>
    /// Deletes the critical section and always returns 0. It must only be called after a successful
    /// CComCriticalSectionInit.
    /// </summary>
    internal unsafe static int CComCriticalSectionTerm(CComCriticalSection* self)
    {
      DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
      return 0;
    }

    /// <summary>
    /// The resource instance handle is stored pointer-sized at offset 4. Offsets throughout this
    /// file treat pointers as 4 bytes wide.
    /// </summary>
    internal unsafe static HINSTANCE__* CAtlBaseModuleGetResourceInstance(CAtlBaseModule* self)
    {
      return *(HINSTANCE__**)((byte*)self + 4);
    }

    /// <summary>
    /// Allocates from the heap handle stored at offset 4 with flags 0, so a failed allocation
    /// returns null instead of raising an exception.
    /// </summary>
    internal unsafe static void* CWin32HeapAllocate(CWin32Heap* self, uint nBytes)
    {
      return HeapAlloc(*(void**)((byte*)self + 4), 0, nBytes);
    }

    /// <summary>
    /// A null p is skipped, so freeing nothing is allowed and does not reach HeapFree.
    /// </summary>
    internal unsafe static void CWin32HeapFree(CWin32Heap* self, void* p)
    {
      if (p != null)
      {
        HeapFree(*(void**)((byte*)self + 4), 0, p);
      }
    }

    /// <summary>
    /// Asks the owning heap for the size of block p. p must come from the same heap as
    /// CWin32HeapAllocate.
    /// </summary>
    internal unsafe static uint CWin32HeapGetSize(CWin32Heap* self, void* p)
    {
      return HeapSize(*(void**)((byte*)self + 4), 0, p);
    }

    /// <summary>
    /// Copies src's BSTR and stores the copy in self. A null result while src held a non-null
    /// string means the allocation failed, and that case throws through AtlThrowImpl.
    /// </summary>
    [SpecialName]
    internal unsafe static CComBSTR* CComBSTRAssign(CComBSTR* self, CComBSTR* src)
    {
      char* text = CComBSTRCopy(src);
      *(char**)self = text;
      if (*(char**)src != null && text == null)
      {
        AtlThrowImpl(-2147024882);
      }
      return self;
    }

    /// <summary>
    /// A null BSTR copies to null. Otherwise a new BSTR is allocated with the source's exact byte
    /// length, and the raw bytes are passed in, so odd byte counts are preserved.
    /// </summary>
    internal unsafe static char* CComBSTRCopy(CComBSTR* self)
    {
      char* str = *(char**)self;
      char* result;
      if (str == null)
      {
        result = null;
      }
      else
      {
        result = SysAllocStringByteLen((sbyte*)str, SysStringByteLen(str));
      }
      return result;
    }

    /// <summary>
    /// True only when the stored BSTR pointer is null. A non-null zero-length BSTR counts as not
    /// empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CComBSTRIsEmpty(CComBSTR* self)
    {
      return *(char**)self == null;
    }

    /// <summary>
    /// The variant's type tag is the first short. Setting it to 0 before VariantCopy leaves the
    /// destination's old contents alone, so VariantCopy's clearing step has nothing to release.
    /// </summary>
    [SpecialName]
    internal unsafe static CComVariant* CComVariantAssign(CComVariant* self, CComVariant* varSrc)
    {
      *(short*)self = 0;
      int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
      // On failure the variant is rewritten as an error variant: type tag 10, with hr stored at
      // offset 8. The error is then thrown, so callers that catch it still see a defined variant.
      if (hr < 0)
      {
        *(short*)self = 10;
        *(int*)((byte*)self + 8) = hr;
        AtlThrowImpl(hr);
      }
      return self;
    }

    /// <summary>
    /// Returns VariantCopy's HRESULT directly and never throws. Unlike CComVariantAssign, it also
    /// does not reset the type tag first.
    /// </summary>
    internal unsafe static int CComVariantCopy(CComVariant* self, tagVARIANT* pSrc)
    {
      return VariantCopy((tagVARIANT*)self, pSrc);
    }

    /// <summary>
    /// Like CComVariantCopy, but a negative HRESULT turns self into an error variant holding hr and
    /// then throws.
    /// </summary>
    internal unsafe static void CComVariantInternalCopy(CComVariant* self, tagVARIANT* pSrc)
    {
      int hr = VariantCopy((tagVARIANT*)self, pSrc);
      if (hr < 0)
      {
        *(short*)self = 10;
        *(int*)((byte*)self + 8) = hr;
        AtlThrowImpl(hr);
      }
    }

    /// <summary>
    /// Lays out a 20-byte block: ints at offsets 0, 4 and 8 set to 0, the int at offset 12 set to
    /// 2, and two shorts at offsets 16 and 18 set to 0.
    /// </summary>
    internal unsafe static CNilStringData* CNilStringDataConstruct(CNilStringData* self)
    {
      *(int*)self = 0;
      *(int*)((byte*)self + 12) = 2;
      *(int*)((byte*)self + 4) = 0;
      *(int*)((byte*)self + 8) = 0;
      *(short*)((byte*)self + 16) = 0;
      *(short*)((byte*)self + 18) = 0;
      return self;
    }

    /// <summary>
    /// Stores the manager pointer in the first field, which the constructor above set to 0.
    /// </summary>
    internal unsafe static void CNilStringDataSetManager(CNilStringData* self, IAtlStringMgr* pMgr)
    {
      *(IAtlStringMgr**)self = pMgr;
    }

    /// <summary>
    /// Copies the single 64-bit span value and returns self.
    /// </summary>
    [SpecialName]
    internal unsafe static CFileTimeSpan* CFileTimeSpanAssign(CFileTimeSpan* self, CFileTimeSpan* span)
    {
      *(long*)self = *(long*)span;
      return self;
    }

    internal static int _AfxInitManaged()
    {
      return 0;
    }

    internal unsafe static void CObjectSerialize(CObject* self, CArchive* ar)
    {
    }

    /// <summary>
    /// Used by CreateParentWindow as the unwind callback that frees a block if construction throws.
    /// </summary>
    internal unsafe static void DeleteCallback(void* p)
    {
      delete(p);
    }

    internal unsafe static void CObjectAssertValid(CObject* self)
    {
    }

    internal unsafe static void CObjectDump(CObject* self, CDumpContext* dc)
    {
    }

    [SpecialName]
    internal unsafe static CArchive* CArchiveAssign(CArchive* self, CArchive* arSrc)
    {
      CStringConstruct((cm*)((byte*)self + 20));
      return self;
    }

    [SpecialName]
    internal unsafe static CDumpContext* CDumpContextAssign(CDumpContext* self, CDumpContext* dcSrc)
    {
      return self;
    }

    /// <summary>
    /// Moves ownership of the handle: h is left null, so only self holds it afterwards.
    /// </summary>
    [SpecialName]
    internal unsafe static CHandle* CHandleAssign(CHandle* self, CHandle* h)
    {
      void* handle = *(void**)h;
      *(void**)h = null;
      *(void**)self = handle;
      return self;
    }

    internal unsafe static void CHandleAttach(CHandle* self, void* h)
    {
      *(void**)self = h;
    }

    /// <summary>
    /// Hands the handle back to the caller and nulls the field, so self no longer refers to it.
    /// </summary>
    internal unsafe static void* CHandleDetach(CHandle* self)
    {
      void* handle = *(void**)self;
      *(void**)self = null;
      return handle;
    }

    internal unsafe static CAtlReleaseManagedClassFactories* CAtlReleaseManagedClassFactoriesConstruct(CAtlReleaseManagedClassFactories* self)
    {
      return self;
    }

    /// <summary>
    /// Registers jfx to run at module exit, through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterAtlExitHandler()
    {
      _atexit_m(&jfx);
    }

    /// <summary>
    /// Moves all three fields from key to self: the key handle at 0, the access mask at 4 and the
    /// transaction-manager pointer at 8. key is zeroed, so only self refers to the open key.
    /// </summary>
    [SpecialName]
    internal unsafe static CRegKey* CRegKeyAssign(CRegKey* self, CRegKey* key)
    {
      uint sam = *(uint*)((byte*)key + 4);
      CAtlTransactionManager* transactionManager = *(CAtlTransactionManager**)((byte*)key + 8);
      HKEY__* hKey = *(HKEY__**)key;
      *(int*)key = 0;
      *(int*)((byte*)key + 4) = 0;
      *(int*)((byte*)key + 8) = 0;
      *(HKEY__**)self = hKey;
      *(uint*)((byte*)self + 4) = sam;
      *(CAtlTransactionManager**)((byte*)self + 8) = transactionManager;
      return self;
    }

    /// <summary>
    /// Returns the key handle and zeros all three fields. The caller becomes responsible for the
    /// key.
    /// </summary>
    internal unsafe static HKEY__* CRegKeyDetach(CRegKey* self)
    {
      HKEY__* hKey = *(HKEY__**)self;
      *(int*)self = 0;
      *(int*)((byte*)self + 4) = 0;
      *(int*)((byte*)self + 8) = 0;
      return hKey;
    }

    /// <summary>
    /// Takes hKey and clears the access mask and transaction-manager fields, so values left from an
    /// earlier key are not kept.
    /// </summary>
    internal unsafe static void CRegKeyAttach(CRegKey* self, HKEY__* hKey)
    {
      *(HKEY__**)self = hKey;
      *(int*)((byte*)self + 4) = 0;
      *(int*)((byte*)self + 8) = 0;
    }

    /// <summary>
    /// Validates the module block before touching it: it must be non-null and its first int, the
    /// block size, must equal 44. Otherwise the fixed error code is returned and nothing is
    /// changed.
    /// </summary>
    internal unsafe static int AtlWinModuleInit(_ATL_WIN_MODULE70* pWinModule)
    {
      if (pWinModule == null)
      {
        return -2147024809;
      }
      if (*(int*)pWinModule != 44)
      {
        return -2147024809;
      }
      *(int*)((byte*)pWinModule + 28) = 0;
      return CComCriticalSectionInit((CComCriticalSection*)((byte*)pWinModule + 4));
    }

    internal unsafe static IAtlStringMgr* CAtlStringMgrAsInterface(CAtlStringMgr* self)
    {
      return (IAtlStringMgr*)self;
    }

    internal static void EmptyInitializer()
    {
    }

    internal unsafe static void CAtlStringMgrDestruct(CAtlStringMgr* self)
    {
    }

    /// <summary>
    /// Runs jge during construction and returns self. The Init*StringManager methods below call jge
    /// in the same way.
    /// </summary>
    internal unsafe static ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* CAtlStringMgrStaticInitializerConstruct(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* self)
    {
      jge();
      return self;
    }

    internal unsafe static void InitAtlStringManager()
    {
      jge();
    }

    /// <summary>
    /// The int at offset 172 holds restart and recovery flags, one bit each: 1, 2, 4, 8, 16 and 32,
    /// read by this method and the five after it. Each method returns the masked bit rather than 1,
    /// so SupportsAutosaveAtInterval returns 8 when its flag is set.
    /// </summary>
    internal unsafe static int SupportsRestartManager(CWinApp* self)
    {
      return *(int*)((byte*)self + 172) & 1;
    }

    internal unsafe static int SupportsApplicationRecovery(CWinApp* self)
    {
      return *(int*)((byte*)self + 172) & 2;
    }

    internal unsafe static int SupportsAutosaveAtRestart(CWinApp* self)
    {
      return *(int*)((byte*)self + 172) & 4;
    }

    internal unsafe static int SupportsAutosaveAtInterval(CWinApp* self)
    {
      return *(int*)((byte*)self + 172) & 8;
    }

    internal unsafe static int ReopenPreviousFilesAtRestart(CWinApp* self)
    {
      return *(int*)((byte*)self + 172) & 16;
    }

    internal unsafe static int RestoreAutosavedFilesAtRestart(CWinApp* self)
    {
      return *(int*)((byte*)self + 172) & 32;
    }

    /// <summary>
    /// Always returns 0 for the restart flags and ignores the object.
    /// </summary>
    internal unsafe static uint GetRestartFlags(CWinApp* self)
    {
      return 0;
    }

    internal unsafe static void* GetRecoveryParameter(CWinApp* self)
    {
      return null;
    }

    /// <summary>
    /// Always returns 5000, whatever the object's state.
    /// </summary>
    internal unsafe static uint GetRecoveryPingInterval(CWinApp* self)
    {
      return 5000;
    }

    /// <summary>
    /// self points 240 bytes into the site object. Subtracting 240 recovers the start of the object
    /// that CWinFormsControlSiteOnHandleCreated expects.
    /// </summary>
    internal unsafe static void OnControlHandleCreated(CWinFormsControlSite* self, object sender, EventArgs e)
    {
      CWinFormsControlSiteOnHandleCreated((CWinFormsControlSite*)((byte*)self - 240));
    }

    internal unsafe static void OnControlHandleDestroyed(CWinFormsControlSite* self, object sender, EventArgs e)
    {
      // Uses the same 240-byte adjustment as OnControlHandleCreated, then forwards to the base
      // site's handle-destroyed handler.
      COleControlSiteOnHandleDestroyed((COleControlSite*)((byte*)self - 240));
    }

    /// <summary>
    /// Returns a fixed version number that the host reads.
    /// </summary>
    internal static int PBX_GetVersion()
    {
      return 68096;
    }

    internal unsafe static void CElvavelPBNINetAppDestruct(CElvavelPBNINetApp* self)
    {
      CWinAppDestruct((CWinApp*)self);
    }

    /// <summary>
    /// Layout: a pointer to 2-byte characters at offset 0 and the length at offset 4. For example,
    /// index 3 returns data + 6 bytes. An index below 0 or at or beyond the length raises a
    /// structured exception with flags 1 and returns null only if that exception returns.
    /// </summary>
    internal unsafe static ushort* StringBufferCharAt(fh* self, int nIndex)
    {
      ushort* result;
      if (nIndex >= 0 && nIndex < *(int*)((byte*)self + 4))
      {
        result = (ushort*)(*(byte**)self + nIndex * 2);
      }
      else
      {
        AtlRaiseException(3221225612U, 1U);
        result = null;
      }
      return result;
    }

    /// <summary>
    /// Frees the buffer only when one exists, then zeros the length and the field at offset 8. A
    /// cleared or freshly built buffer can therefore be cleared again.
    /// </summary>
    internal unsafe static void StringBufferClear(fh* self)
    {
      void* data = *(void**)self;
      if (data != null)
      {
        free(data);
        *(int*)self = 0;
      }
      *(int*)((byte*)self + 4) = 0;
      *(int*)((byte*)self + 8) = 0;
    }

    internal unsafe static int StringBufferLength(fh* self)
    {
      return *(int*)((byte*)self + 4);
    }

    /// <summary>
    /// Starts with a null buffer, zero length and zero at offset 8, which is the state
    /// StringBufferClear leaves behind.
    /// </summary>
    internal unsafe static fh* StringBufferConstruct(fh* self)
    {
      *(int*)self = 0;
      *(int*)((byte*)self + 4) = 0;
      *(int*)((byte*)self + 8) = 0;
      return self;
    }

    /// <summary>
    /// Checks the room left above tLeft before adding. For example, tLeft = 0xFFFFFFF0 and tRight =
    /// 0x20 leaves only 15 against 32, so the failure code is returned and *ptResult is not
    /// written.
    /// </summary>
    internal unsafe static int UIntAdd(uint* ptResult, uint tLeft, uint tRight)
    {
      int result;
      if ((long)(0xFFFFFFFF - tLeft) < (long)((ulong)tRight))
      {
        result = -2147024362;
      }
      else
      {
        *(int*)ptResult = (int)(tLeft + tRight);
        result = 0;
      }
      return result;
    }

    /// <summary>
    /// Every TraceCategoryConstruct overload in this run ignores the category name and returns self
    /// without writing anything.
    /// </summary>
    internal unsafe static fu* TraceCategoryConstruct(fu* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static fw* TraceCategoryConstruct(fw* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static fy* TraceCategoryConstruct(fy* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static ga* TraceCategoryConstruct(ga* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static gc* TraceCategoryConstruct(gc* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static ge* TraceCategoryConstruct(ge* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static gg* TraceCategoryConstruct(gg* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static gi* TraceCategoryConstruct(gi* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static gk* TraceCategoryConstruct(gk* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static gm* TraceCategoryConstruct(gm* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static go* TraceCategoryConstruct(go* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static gq* TraceCategoryConstruct(gq* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static gs* TraceCategoryConstruct(gs* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static gu* TraceCategoryConstruct(gu* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static gw* TraceCategoryConstruct(gw* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static gy* TraceCategoryConstruct(gy* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static ha* TraceCategoryConstruct(ha* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static hc* TraceCategoryConstruct(hc* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static he* TraceCategoryConstruct(he* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static hg* TraceCategoryConstruct(hg* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static hi* TraceCategoryConstruct(hi* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static hk* TraceCategoryConstruct(hk* self, char* pszCategoryName)
    {
      return self;
    }

    internal unsafe static hm* TraceCategoryConstruct(hm* self, char* pszCategoryName)
    {
      return self;
    }

    /// <summary>
    /// Same check and result as UIntAdd. The sum is written only when it fits in 32 bits.
    /// </summary>
    internal unsafe static int SizeTAdd(uint* ptResult, uint tLeft, uint tRight)
    {
      int result;
      if ((long)(0xFFFFFFFF - tLeft) < (long)((ulong)tRight))
      {
        result = -2147024362;
      }
      else
      {
        *(int*)ptResult = (int)(tLeft + tRight);
        result = 0;
      }
      return result;
    }

    /// <summary>
    /// Tests how far tLeft is from int.MaxValue. For example, tLeft = 2147483640 and tRight = 10
    /// gives 7 &lt; 10, so it fails and *ptResult is left unchanged.
    /// </summary>
    internal unsafe static int IntAdd(int* ptResult, int tLeft, int tRight)
    {
      int result;
      if (2147483647 - tLeft < tRight)
      {
        result = -2147024362;
      }
      else
      {
        *ptResult = tLeft + tRight;
        result = 0;
      }
      return result;
    }

    /// <summary>
    /// Destruction is exactly StringBufferClear, so the buffer is freed once and the fields are
    /// zeroed.
    /// </summary>
    internal unsafe static void StringBufferDestruct(fh* self)
    {
      StringBufferClear(self);
    }

    /// <summary>
    /// Rounds n up to a multiple of nAlign, which must be a power of two for the mask to work. For
    /// example, n = 13 and nAlign = 8 gives (8 + 13 − 1) &amp; ~7 = 20 &amp; ~7 = 16.
    /// </summary>
    internal static int AlignUp(int n, uint nAlign)
    {
      return ((int)nAlign + n - 1) & ~((int)nAlign - 1);
    }

    /// <summary>
    /// Registers jkn as a module exit function through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterLinkerExitHandler()
    {
      _atexit_m(&jkn);
    }

    internal unsafe static void InitLinkerStringManager()
    {
      jge();
    }

    /// <summary>
    /// Runs jte on the object first. It then frees the 40-byte allocation only when bit 0 of flags
    /// is set, so the same routine serves both in-place destruction and deletion.
    /// </summary>
    internal unsafe static void* CPBNILinkerDeletingDestructor(CPBNILinker* self, uint flags)
    {
      jte(self);
      if ((flags & 1) != 0)
      {
        delete(self, 40U);
      }
      return self;
    }

    /// <summary>
    /// True whenever CStringCompare returns non-zero, whether that value is positive or negative.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CStringNotEquals(cm* str1, char* psz2)
    {
      int notEqual;
      if (CStringCompare(str1, psz2) == 0)
      {
        notEqual = 0;
      }
      else
      {
        notEqual = 1;
      }
      return notEqual != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CStringEquals(cm* str1, char* psz2)
    {
      return CStringCompare(str1, psz2) == 0;
    }

    /// <summary>
    /// Reads str2's character buffer through CSimpleStringGetString and compares it against str1,
    /// so the comparison rules are those of CStringCompare.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CStringEquals(cm* str1, cm* str2)
    {
      return CStringCompare(str1, CSimpleStringGetString((fi*)str2)) == 0;
    }

    internal unsafe static void* NativeAllocate(uint nSize)
    {
      return @new(nSize);
    }

    internal unsafe static void RegisterNonVisualOnTheFlyExitHandler()
    {
      _atexit_m(&jmu);
    }

    internal unsafe static void InitNonVisualOnTheFlyStringManager()
    {
      jge();
    }

    /// <summary>
    /// The value list (List&lt;object&gt;) sits at offset 80 and the Type list at offset 84. Both
    /// are cleared together so that index i in one still matches index i in the other.
    /// </summary>
    internal unsafe static void ClearArguments(CNonVisualOnTheFly* self)
    {
      GCHandleGet((sx*)((byte*)self + 80)).Clear();
      GCHandleGet((sw*)((byte*)self + 84)).Clear();
    }

    /// <summary>
    /// Each Add* method appends the value and its Type at the same index. The two lists stay
    /// parallel only if every argument goes through one of these pairs.
    /// </summary>
    internal unsafe static void AddBooleanArgument(CNonVisualOnTheFly* self, [MarshalAs(UnmanagedType.U1)] bool bArg)
    {
      GCHandleGet((sx*)((byte*)self + 80)).Add(bArg);
      GCHandleGet((sw*)((byte*)self + 84)).Add(Type.GetType("System.Boolean"));
    }

    internal unsafe static void AddCharArgument(CNonVisualOnTheFly* self, [MarshalAs(UnmanagedType.U2)] char cArg)
    {
      GCHandleGet((sx*)((byte*)self + 80)).Add(cArg);
      GCHandleGet((sw*)((byte*)self + 84)).Add(Type.GetType("System.Char"));
    }

    internal unsafe static void AddDoubleArgument(CNonVisualOnTheFly* self, double dArg)
    {
      GCHandleGet((sx*)((byte*)self + 80)).Add(dArg);
      GCHandleGet((sw*)((byte*)self + 84)).Add(Type.GetType("System.Double"));
    }

    /// <summary>
    /// The int is cut to 16 bits before boxing. For example, 70000 becomes 4464, because 70000 −
    /// 65536 = 4464.
    /// </summary>
    internal unsafe static void AddInt16Argument(CNonVisualOnTheFly* self, int iArg)
    {
      GCHandleGet((sx*)((byte*)self + 80)).Add((short)iArg);
      GCHandleGet((sw*)((byte*)self + 84)).Add(Type.GetType("System.Int16"));
    }

    internal unsafe static void AddInt32Argument(CNonVisualOnTheFly* self, int iArg)
    {
      GCHandleGet((sx*)((byte*)self + 80)).Add(iArg);
      GCHandleGet((sw*)((byte*)self + 84)).Add(Type.GetType("System.Int32"));
    }

    /// <summary>
    /// Takes an int and widens it to long, so only values in the 32-bit range can reach the list as
    /// Int64.
    /// </summary>
    internal unsafe static void AddInt64Argument(CNonVisualOnTheFly* self, int lArg)
    {
      GCHandleGet((sx*)((byte*)self + 80)).Add((long)lArg);
      GCHandleGet((sw*)((byte*)self + 84)).Add(Type.GetType("System.Int64"));
    }

    /// <summary>
    /// The uint is cut to 16 bits. For example, 65537 is stored as 1 and tagged as System.UInt16.
    /// </summary>
    internal unsafe static void AddUInt16Argument(CNonVisualOnTheFly* self, uint iArg)
    {
      GCHandleGet((sx*)((byte*)self + 80)).Add((ushort)iArg);
      GCHandleGet((sw*)((byte*)self + 84)).Add(Type.GetType("System.UInt16"));
    }

    internal unsafe static void AddUInt32Argument(CNonVisualOnTheFly* self, uint iArg)
    {
      GCHandleGet((sx*)((byte*)self + 80)).Add(iArg);
      GCHandleGet((sw*)((byte*)self + 84)).Add(Type.GetType("System.UInt32"));
    }

    /// <summary>
    /// Widens a 32-bit value to ulong, so the stored UInt64 never exceeds uint.MaxValue.
    /// </summary>
    internal unsafe static void AddUInt64Argument(CNonVisualOnTheFly* self, uint lArg)
    {
      GCHandleGet((sx*)((byte*)self + 80)).Add((ulong)lArg);
      GCHandleGet((sw*)((byte*)self + 84)).Add(Type.GetType("System.UInt64"));
    }

    /// <summary>
    /// The result lives in a CGCRoot held through the handle at offset 76. Its _object field is
    /// converted with Convert, which throws if the stored value cannot convert.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetBooleanResult(CNonVisualOnTheFly* self)
    {
      return Convert.ToBoolean(GCHandleGet((sy*)((byte*)self + 76))._object);
    }

    [return: MarshalAs(UnmanagedType.U2)]
    internal unsafe static char GetCharResult(CNonVisualOnTheFly* self)
    {
      return Convert.ToChar(GCHandleGet((sy*)((byte*)self + 76))._object);
    }

    internal unsafe static double GetDoubleResult(CNonVisualOnTheFly* self)
    {
      return Convert.ToDouble(GCHandleGet((sy*)((byte*)self + 76))._object);
    }

    internal unsafe static int GetInt32Result(CNonVisualOnTheFly* self)
    {
      return Convert.ToInt32(GCHandleGet((sy*)((byte*)self + 76))._object);
    }

    /// <summary>
    /// Converts to long and then truncates to int. For example, 4294967297 comes back as 1.
    /// </summary>
    internal unsafe static int GetInt64Result(CNonVisualOnTheFly* self)
    {
      return (int)Convert.ToInt64(GCHandleGet((sy*)((byte*)self + 76))._object);
    }

    internal unsafe static uint GetUInt32Result(CNonVisualOnTheFly* self)
    {
      return Convert.ToUInt32(GCHandleGet((sy*)((byte*)self + 76))._object);
    }

    /// <summary>
    /// Converts to ulong and then truncates to 32 bits, so values above uint.MaxValue lose their
    /// high bits.
    /// </summary>
    internal unsafe static uint GetUInt64Result(CNonVisualOnTheFly* self)
    {
      return (uint)Convert.ToUInt64(GCHandleGet((sy*)((byte*)self + 76))._object);
    }

    /// <summary>
    /// The slot holds a 32-bit GCHandle value. It is rebuilt into a GCHandle and its target is cast
    /// to List&lt;Type&gt;, so a target of any other type throws on the cast.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static List<Type> GCHandleGet(sw* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      return (List<Type>)gchandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static List<Type> GCHandleTarget(sw* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      return (List<Type>)gchandle.Target;
    }

    /// <summary>
    /// Replaces the target of an existing handle and does not allocate one. GCHandleConstruct must
    /// have filled the slot first.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static sw* GCHandleAssign(sw* self, List<Type> t)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Target = t;
      return self;
    }

    /// <summary>
    /// Frees the handle and zeros the slot. The handle must be freed exactly once, after the last
    /// Get or Assign.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static void GCHandleFree(sw* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Free();
      *(int*)self = 0;
    }

    /// <summary>
    /// Allocates a normal handle with a null target and stores it in the slot. Expected order:
    /// Construct, then Assign, then any number of Gets, then one Free.
    /// </summary>
    [SecuritySafeCritical, DebuggerStepThrough]
    internal unsafe static sw* GCHandleConstruct(sw* self)
    {
      IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
      *(void**)self = intPtr.ToPointer();
      return self;
    }

    /// <summary>
    /// The sx slot uses the same handle pattern, but its target is the List&lt;object&gt; of
    /// argument values.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static List<object> GCHandleGet(sx* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      return (List<object>)gchandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static List<object> GCHandleTarget(sx* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      return (List<object>)gchandle.Target;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static sx* GCHandleAssign(sx* self, List<object> t)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Target = t;
      return self;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static void GCHandleFree(sx* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Free();
      *(int*)self = 0;
    }

    [SecuritySafeCritical, DebuggerStepThrough]
    internal unsafe static sx* GCHandleConstruct(sx* self)
    {
      IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
      *(void**)self = intPtr.ToPointer();
      return self;
    }

    /// <summary>
    /// The sy slot holds the CGCRoot whose _object field the Get*Result methods read.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static CGCRoot GCHandleGet(sy* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      return (CGCRoot)gchandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static CGCRoot GCHandleTarget(sy* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      return (CGCRoot)gchandle.Target;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static sy* GCHandleAssign(sy* self, CGCRoot t)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Target = t;
      return self;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static void GCHandleFree(sy* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Free();
      *(int*)self = 0;
    }

    [SecuritySafeCritical, DebuggerStepThrough]
    internal unsafe static sy* GCHandleConstruct(sy* self)
    {
      IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
      *(void**)self = intPtr.ToPointer();
      return self;
    }

    /// <summary>
    /// The sz slot holds an Assembly reference, with the same construct, assign, get and free
    /// sequence.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Assembly GCHandleGet(sz* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      return (Assembly)gchandle.Target;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static sz* GCHandleAssign(sz* self, Assembly t)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Target = t;
      return self;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static void GCHandleFree(sz* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Free();
      *(int*)self = 0;
    }

    [SecuritySafeCritical, DebuggerStepThrough]
    internal unsafe static sz* GCHandleConstruct(sz* self)
    {
      IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
      *(void**)self = intPtr.ToPointer();
      return self;
    }

    /// <summary>
    /// Only Free and Construct exist for ta, so its target is never read or set here.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static void GCHandleFree(ta* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Free();
      *(int*)self = 0;
    }

    [SecuritySafeCritical, DebuggerStepThrough]
    internal unsafe static ta* GCHandleConstruct(ta* self)
    {
      IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
      *(void**)self = intPtr.ToPointer();
      return self;
    }

    internal unsafe static IAtlStringMgr* GetStringManager()
    {
      return AfxGetStringManager();
    }

    /// <summary>
    /// Every ArrayGetSize overload reads the element count from offset 8. Every ArrayElementAt
    /// overload reads the data pointer from offset 4.
    /// </summary>
    internal unsafe static int ArrayGetSize(st* self)
    {
      return *(int*)((byte*)self + 8);
    }

    /// <summary>
    /// Elements are 4 bytes each, so index 2 lands at data + 8. An index outside 0 to size − 1 goes
    /// to AfxThrowInvalidArgException, and null is returned only if that call returns.
    /// </summary>
    internal unsafe static cm* ArrayElementAt(st* self, int nIndex)
    {
      cm* result;
      if (nIndex >= 0 && nIndex < *(int*)((byte*)self + 8))
      {
        result = (cm*)(*(byte**)((byte*)self + 4) + nIndex * 4);
      }
      else
      {
        AfxThrowInvalidArgException();
        result = null;
      }
      return result;
    }

    internal unsafe static int ArrayGetSize(sn* self)
    {
      return *(int*)((byte*)self + 8);
    }

    /// <summary>
    /// Uses one-byte bool elements, so index n lands at data + n.
    /// </summary>
    internal unsafe static bool* ArrayElementAt(sn* self, int nIndex)
    {
      bool* result;
      if (nIndex >= 0 && nIndex < *(int*)((byte*)self + 8))
      {
        result = *(bool**)((byte*)self + 4) + nIndex;
      }
      else
      {
        AfxThrowInvalidArgException();
        result = null;
      }
      return result;
    }

    internal unsafe static int ArrayGetSize(so* self)
    {
      return *(int*)((byte*)self + 8);
    }

    /// <summary>
    /// Uses 2-byte char elements, so index n lands at data + 2n.
    /// </summary>
    internal unsafe static char* ArrayElementAt(so* self, int nIndex)
    {
      char* result;
      if (nIndex >= 0 && nIndex < *(int*)((byte*)self + 8))
      {
        result = *(char**)((byte*)self + 4) + nIndex;
      }
      else
      {
        AfxThrowInvalidArgException();
        result = null;
      }
      return result;
    }

    internal unsafe static int ArrayGetSize(sr* self)
    {
      return *(int*)((byte*)self + 8);
    }

    /// <summary>
    /// Uses 4-byte int elements, with the same bounds check and throw as the other overloads.
    /// </summary>
    internal unsafe static int* ArrayElementAt(sr* self, int nIndex)
    {
      int* result;
      if (nIndex >= 0 && nIndex < *(int*)((byte*)self + 8))
      {
        result = *(int**)((byte*)self + 4) + nIndex;
      }
      else
      {
        AfxThrowInvalidArgException();
        result = null;
      }
      return result;
    }

    internal unsafe static int ArrayGetSize(ss* self)
    {
      return *(int*)((byte*)self + 8);
    }

    internal unsafe static int* ArrayElementAt(ss* self, int nIndex)
    {
      int* result;
      if (nIndex >= 0 && nIndex < *(int*)((byte*)self + 8))
      {
        result = *(int**)((byte*)self + 4) + nIndex;
      }
      else
      {
        AfxThrowInvalidArgException();
        result = null;
      }
      return result;
    }

    internal unsafe static int ArrayGetSize(sp* self)
    {
      return *(int*)((byte*)self + 8);
    }

    /// <summary>
    /// CTime elements are 8 bytes, so index 3 lands at data + 24.
    /// </summary>
    internal unsafe static CTime* ArrayElementAt(sp* self, int nIndex)
    {
      CTime* result;
      if (nIndex >= 0 && nIndex < *(int*)((byte*)self + 8))
      {
        result = (CTime*)(*(byte**)((byte*)self + 4) + nIndex * 8);
      }
      else
      {
        AfxThrowInvalidArgException();
        result = null;
      }
      return result;
    }

    internal unsafe static int ArrayGetSize(sq* self)
    {
      return *(int*)((byte*)self + 8);
    }

    /// <summary>
    /// Uses 8-byte double elements, with pointer arithmetic scaled by sizeof(double).
    /// </summary>
    internal unsafe static double* ArrayElementAt(sq* self, int nIndex)
    {
      double* result;
      if (nIndex >= 0 && nIndex < *(int*)((byte*)self + 8))
      {
        result = *(double**)((byte*)self + 4) + nIndex;
      }
      else
      {
        AfxThrowInvalidArgException();
        result = null;
      }
      return result;
    }

    internal unsafe static int ArrayGetSize(su* self)
    {
      return *(int*)((byte*)self + 8);
    }

    /// <summary>
    /// Uses 4-byte uint elements. The sv overload below has the same body.
    /// </summary>
    internal unsafe static uint* ArrayElementAt(su* self, int nIndex)
    {
      uint* result;
      if (nIndex >= 0 && nIndex < *(int*)((byte*)self + 8))
      {
        result = *(uint**)((byte*)self + 4) + nIndex;
      }
      else
      {
        AfxThrowInvalidArgException();
        result = null;
      }
      return result;
    }

    internal unsafe static int ArrayGetSize(sv* self)
    {
      return *(int*)((byte*)self + 8);
    }

    internal unsafe static uint* ArrayElementAt(sv* self, int nIndex)
    {
      uint* result;
      if (nIndex >= 0 && nIndex < *(int*)((byte*)self + 8))
      {
        result = *(uint**)((byte*)self + 4) + nIndex;
      }
      else
      {
        AfxThrowInvalidArgException();
        result = null;
      }
      return result;
    }

    internal unsafe static void ArrayCreatorDestruct(tv* self)
    {
    }

    /// <summary>
    /// Each array creator and accessor keeps its array pointer at offset 4. Their Destruct methods
    /// release nothing.
    /// </summary>
    internal unsafe static _pbarray* ArrayCreatorGetArray(tv* self)
    {
      return *(_pbarray**)((byte*)self + 4);
    }

    internal unsafe static void ArrayCreatorDestruct(PBUnboundedObjectArrayCreator* self)
    {
    }

    internal unsafe static _pbarray* ArrayCreatorGetArray(PBUnboundedObjectArrayCreator* self)
    {
      return *(_pbarray**)((byte*)self + 4);
    }

    internal unsafe static void ArrayCreatorDestruct(tw* self)
    {
    }

    internal unsafe static _pbarray* ArrayCreatorGetArray(tw* self)
    {
      return *(_pbarray**)((byte*)self + 4);
    }

    internal unsafe static void ArrayCreatorDestruct(PBBoundedObjectArrayCreator* self)
    {
    }

    internal unsafe static _pbarray* ArrayCreatorGetArray(PBBoundedObjectArrayCreator* self)
    {
      return *(_pbarray**)((byte*)self + 4);
    }

    /// <summary>
    /// Stores the session at offset 0 and the array at offset 4, which is the layout
    /// ArrayCreatorGetArray also reads.
    /// </summary>
    internal unsafe static tx* ArrayAccessorConstruct(tx* self, IPB_Session* session, _pbarray* array)
    {
      *(IPB_Session**)self = session;
      *(_pbarray**)((byte*)self + 4) = array;
      return self;
    }

    internal unsafe static void ArrayAccessorDestruct(tx* self)
    {
    }

    internal unsafe static PBObjectArrayAccessor* ArrayAccessorConstruct(PBObjectArrayAccessor* self, IPB_Session* session, _pbarray* array)
    {
      *(IPB_Session**)self = session;
      *(_pbarray**)((byte*)self + 4) = array;
      return self;
    }

    internal unsafe static void ArrayAccessorDestruct(PBObjectArrayAccessor* self)
    {
    }

    /// <summary>
    /// Placement form: returns _Where unchanged and ignores the size. The caller owns and sizes
    /// that memory.
    /// </summary>
    internal unsafe static void* @new(uint _Size, void* _Where)
    {
      return _Where;
    }

    /// <summary>
    /// Error values 0 and 80 pass through untouched. Value 12 raises a memory exception. Values 22
    /// and 34, and any other value, raise an invalid-argument exception. For example, 22 throws,
    /// and its return of 22 is reached only if the throw returns.
    /// </summary>
    internal static int AfxCrtErrorCheck(int error)
    {
      switch (error)
      {
        case 0:
        case 80:
          return error;
        case 12:
          AfxThrowMemoryException();
          AfxThrowInvalidArgException();
          return error;
        case 22:
        case 34:
          AfxThrowInvalidArgException();
          return error;
        default:
          AfxThrowInvalidArgException();
          return 0;
      }
    }

    /// <summary>
    /// Maps jrf's result with the same cases as AfxCrtErrorCheck, without returning it. On success
    /// nothing further happens.
    /// </summary>
    internal unsafe static void CheckedMemcpy(void* _S1, uint _S1max, void* _S2, uint _N)
    {
      switch (jrf(_S1, _S1max, _S2, _N))
      {
        case 0:
        case 80:
          return;
        case 12:
          AfxThrowMemoryException();
          AfxThrowInvalidArgException();
          AfxThrowInvalidArgException();
          return;
        case 22:
        case 34:
          AfxThrowInvalidArgException();
          AfxThrowInvalidArgException();
          return;
        default:
          AfxThrowInvalidArgException();
          return;
      }
    }

    /// <summary>
    /// A zero 64-bit value is the default time.
    /// </summary>
    internal unsafe static CTime* CTimeConstruct(CTime* self)
    {
      *(long*)self = 0L;
      return self;
    }

    /// <summary>
    /// Stores left, top, right and bottom as four consecutive ints. CRectWidth and CRectHeight read
    /// the same layout.
    /// </summary>
    internal unsafe static CRect* CRectConstruct(CRect* self, int left, int top, int right, int bottom)
    {
      *(int*)self = left;
      *(int*)((byte*)self + 4) = top;
      *(int*)((byte*)self + 8) = right;
      *(int*)((byte*)self + 12) = bottom;
      return self;
    }

    internal unsafe static __POSITION* CObListGetHeadPosition(CObList* self)
    {
      return *(__POSITION**)((byte*)self + 4);
    }

    /// <summary>
    /// A node stores its next pointer at offset 0 and its data at offset 8. rPosition is advanced
    /// before the data address is returned, and a null position throws.
    /// </summary>
    internal unsafe static CObject** CObListGetNext(CObList* self, __POSITION** rPosition)
    {
      CObList.CNode* node = (CObList.CNode*)*rPosition;
      if (node == null)
      {
        AfxThrowInvalidArgException();
      }
      *rPosition = *(__POSITION**)node;
      return (CObject**)((byte*)node + 8);
    }

    internal unsafe static CObject* CObjectConstruct(CObject* self)
    {
      return self;
    }

    internal unsafe static void CObjectDestruct(CObject* self)
    {
    }

    /// <summary>
    /// Bit 0 of the archive flags at offset 24 means loading, so the inverted bit reports storing.
    /// For example, flags 1 gives 0 and flags 0 gives 1.
    /// </summary>
    internal unsafe static int CArchiveIsStoring(CArchive* self)
    {
      return ~*(int*)((byte*)self + 24) & 1;
    }

    /// <summary>
    /// Turns any short read into an archive exception with cause 3.
    /// </summary>
    internal unsafe static void CArchiveEnsureRead(CArchive* self, void* lpBuf, uint nCount)
    {
      if (CArchiveRead(self, lpBuf, nCount) != nCount)
      {
        AfxThrowArchiveException(3, null);
      }
    }

    internal unsafe static void RegisterArchiveExitHandler()
    {
      _atexit_m(&jsz);
    }

    internal unsafe static void InitArchiveStringManager()
    {
      jge();
    }

    /// <summary>
    /// Hashes the UTF-8 bytes of value with the given algorithm and returns the digest in Base64.
    /// </summary>
    internal unsafe static string ComputeHash(CPBNILinker* self, HashAlgorithm algo, string value)
    {
      byte[] bytes = Encoding.UTF8.GetBytes(value);
      return Convert.ToBase64String(algo.ComputeHash(bytes));
    }

    /// <summary>
    /// A SHA-1 digest is 20 bytes, so the result is always 28 Base64 characters.
    /// </summary>
    internal unsafe static string ComputeSha1(CPBNILinker* self, string value)
    {
      SHA1CryptoServiceProvider sha1CryptoServiceProvider = new SHA1CryptoServiceProvider();
      byte[] bytes = Encoding.UTF8.GetBytes(value);
      return Convert.ToBase64String(sha1CryptoServiceProvider.ComputeHash(bytes));
    }

    /// <summary>
    /// A SHA-512 digest is 64 bytes, which gives 88 Base64 characters. Encrypt takes its key and IV
    /// text from this string.
    /// </summary>
    internal unsafe static string ComputeSha512(CPBNILinker* self, string value)
    {
      SHA512Managed sha512Managed = new SHA512Managed();
      byte[] bytes = Encoding.UTF8.GetBytes(value);
      return Convert.ToBase64String(sha512Managed.ComputeHash(bytes));
    }

    /// <summary>
    /// The key becomes the first KeySize/8 characters of the SHA-512 Base64 string. For example, a
    /// 256-bit key takes 32 characters, and those ASCII characters give 32 UTF-8 bytes. KeySize/8
    /// above 88 makes Substring throw.
    /// </summary>
    internal unsafe static string Encrypt(CPBNILinker* self, SymmetricAlgorithm algo, string value, string key)
    {
      key = ComputeSha512(self, key).Substring(0, algo.KeySize / 8);
      // The IV is the first BlockSize/8 characters of the same derived key text. For example, a
      // 128-bit block takes 16 characters, so the IV is tied to the key.
      ICryptoTransform cryptoTransform = algo.CreateEncryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(key.Substring(0, algo.BlockSize / 8)));
      byte[] bytes = Encoding.UTF8.GetBytes(value);
      MemoryStream memoryStream = new MemoryStream();
      CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
      cryptoStream.Write(bytes, 0, bytes.Length);
      // FlushFinalBlock writes the final padded block. MemoryStream.ToArray still works after
      // Close, so the output is read afterwards.
      cryptoStream.FlushFinalBlock();
      cryptoStream.Close();
      return Convert.ToBase64String(memoryStream.ToArray());
    }

    /// <summary>
    /// Reads only the first instance of the class. It returns the text "NULL" when there is no
    /// instance, when the property lookup yields null, or when the value is null; otherwise it
    /// returns the value's ToString.
    /// </summary>
    internal unsafe static string QueryWmiProperty(CPBNILinker* self, string wmiClass, string wmiProperty)
    {
      ManagementObjectCollection.ManagementObjectEnumerator enumerator = new ManagementClass(wmiClass).GetInstances().GetEnumerator();
      ManagementObject managementObject = null;
      if (enumerator.MoveNext())
      {
        managementObject = (ManagementObject)enumerator.Current;
      }
      string result;
      if (managementObject == null)
      {
        result = "NULL";
      }
      else
      {
        if (managementObject.Properties[wmiProperty] == null)
        {
          result = "NULL";
        }
        else
        {
          if (managementObject.Properties[wmiProperty].Value == null)
          {
            result = "NULL";
          }
          else
          {
            result = managementObject.Properties[wmiProperty].Value.ToString();
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Walks the list whose head is at offset 16. For each method object, the id is a ushort at 0,
    /// the name is at 4 and the signature is at 8. There is no break, so with duplicate ids the
    /// last match wins. With no match the outputs are left as they were.
    /// </summary>
    internal unsafe static void GetMethodInfo(CPBNILinker* self, ushort mid, cm* sName, cm* sSignature)
    {
      __POSITION* position = *(__POSITION**)((byte*)self + 16);
      while (position != null)
      {
        CObList.CNode* node = (CObList.CNode*)position;
        position = *(__POSITION**)node;
        CPBNIMethod* method = *(CPBNIMethod**)((byte*)node + 8);
        if (*(ushort*)method == mid)
        {
          CStringAssign(sName, (cm*)((byte*)method + 4));
          CStringAssign(sSignature, (cm*)((byte*)method + 8));
        }
      }
    }

    /// <summary>
    /// Grows the array by one through jyl, then assigns into the new last slot. For example, with
    /// size 3 the element goes to index 3 and 3 is returned. A negative size throws first.
    /// </summary>
    internal unsafe static int ArrayAdd(st* self, cm* newElement)
    {
      int size = *(int*)((byte*)self + 8);
      if (size < 0)
      {
        AfxThrowInvalidArgException();
      }
      jyl(self, size + 1, -1);
      CStringAssign((cm*)(*(byte**)((byte*)self + 4) + size * 4), newElement);
      return size;
    }

    /// <summary>
    /// Bit 0 clear means storing, so the count is written. Otherwise the count is read and the
    /// array is resized to it through jyl. In both cases the elements are then serialized by the
    /// same call.
    /// </summary>
    internal unsafe static void ArraySerialize(st* self, CArchive* ar)
    {
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        CArchiveWriteCount(ar, (uint)*(int*)((byte*)self + 8));
      }
      else
      {
        uint count = CArchiveReadCount(ar);
        jyl(self, (int)count, -1);
      }
      SerializeStringElements(ar, *(cm**)((byte*)self + 4), *(int*)((byte*)self + 8));
    }

    /// <summary>
    /// Same store/load shape as the st overload. Each element type has its own resize function and
    /// element serializer.
    /// </summary>
    internal unsafe static void ArraySerialize(sn* self, CArchive* ar)
    {
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        CArchiveWriteCount(ar, (uint)*(int*)((byte*)self + 8));
      }
      else
      {
        uint count = CArchiveReadCount(ar);
        jyn(self, (int)count, -1);
      }
      SerializeElements(ar, *(bool**)((byte*)self + 4), *(int*)((byte*)self + 8));
    }

    internal unsafe static void ArraySerialize(so* self, CArchive* ar)
    {
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        CArchiveWriteCount(ar, (uint)*(int*)((byte*)self + 8));
      }
      else
      {
        uint count = CArchiveReadCount(ar);
        jyp(self, (int)count, -1);
      }
      SerializeElements(ar, *(char**)((byte*)self + 4), *(int*)((byte*)self + 8));
    }

    internal unsafe static void ArraySerialize(sr* self, CArchive* ar)
    {
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        CArchiveWriteCount(ar, (uint)*(int*)((byte*)self + 8));
      }
      else
      {
        uint count = CArchiveReadCount(ar);
        jyr(self, (int)count, -1);
      }
      SerializeElements(ar, *(int**)((byte*)self + 4), *(int*)((byte*)self + 8));
    }

    /// <summary>
    /// Same as the sr overload but serializes through SerializeLongElements, which moves 4-byte
    /// values.
    /// </summary>
    internal unsafe static void ArraySerialize(ss* self, CArchive* ar)
    {
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        CArchiveWriteCount(ar, (uint)*(int*)((byte*)self + 8));
      }
      else
      {
        uint count = CArchiveReadCount(ar);
        jyt(self, (int)count, -1);
      }
      SerializeLongElements(ar, *(int**)((byte*)self + 4), *(int*)((byte*)self + 8));
    }

    internal unsafe static void ArraySerialize(sp* self, CArchive* ar)
    {
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        CArchiveWriteCount(ar, (uint)*(int*)((byte*)self + 8));
      }
      else
      {
        uint count = CArchiveReadCount(ar);
        jyv(self, (int)count, -1);
      }
      SerializeElements(ar, *(CTime**)((byte*)self + 4), *(int*)((byte*)self + 8));
    }

    internal unsafe static void ArraySerialize(sq* self, CArchive* ar)
    {
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        CArchiveWriteCount(ar, (uint)*(int*)((byte*)self + 8));
      }
      else
      {
        uint count = CArchiveReadCount(ar);
        jyx(self, (int)count, -1);
      }
      SerializeElements(ar, *(double**)((byte*)self + 4), *(int*)((byte*)self + 8));
    }

    internal unsafe static void ArraySerialize(su* self, CArchive* ar)
    {
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        CArchiveWriteCount(ar, (uint)*(int*)((byte*)self + 8));
      }
      else
      {
        uint count = CArchiveReadCount(ar);
        jyz(self, (int)count, -1);
      }
      SerializeElements(ar, *(uint**)((byte*)self + 4), *(int*)((byte*)self + 8));
    }

    internal unsafe static void ArraySerialize(sv* self, CArchive* ar)
    {
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        CArchiveWriteCount(ar, (uint)*(int*)((byte*)self + 8));
      }
      else
      {
        uint count = CArchiveReadCount(ar);
        jzb(self, (int)count, -1);
      }
      SerializeULongElements(ar, *(uint**)((byte*)self + 4), *(int*)((byte*)self + 8));
    }

    /// <summary>
    /// Destroys the 4-byte string object and frees it only when bit 0 of flags is set.
    /// </summary>
    internal unsafe static void* CStringDeletingDestructor(cm* self, uint flags)
    {
      CStringDestruct(self);
      if ((flags & 1) != 0)
      {
        delete(self, 4U);
      }
      return self;
    }

    /// <summary>
    /// Grows only when the index is at or past the current size. For example, nIndex 5 with size 2
    /// grows the array to 6 elements before assigning slot 5. A negative index throws.
    /// </summary>
    internal unsafe static void ArraySetAtGrow(st* self, int nIndex, cm* newElement)
    {
      if (nIndex < 0)
      {
        AfxThrowInvalidArgException();
      }
      if (nIndex >= *(int*)((byte*)self + 8))
      {
        jyl(self, nIndex + 1, -1);
      }
      CStringAssign((cm*)(*(byte**)((byte*)self + 4) + nIndex * 4), newElement);
    }

    /// <summary>
    /// A null buffer is allowed only when nCount is 0. The count is treated as unsigned, and
    /// transfers are capped at 2147483647 bytes per call so that each size fits in an int.
    /// </summary>
    internal unsafe static void SerializeElements(CArchive* ar, bool* pElements, int nCount)
    {
      if (nCount != 0 && pElements == null)
      {
        AfxThrowInvalidArgException();
      }
      uint remaining = (uint)nCount;
      byte* current = (byte*)pElements;
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 2147483647U ? 2147483647U : remaining;
          CArchiveWrite(ar, current, chunk);
          remaining -= chunk;
          current += chunk;
        }
      }
      else
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 2147483647U ? 2147483647U : remaining;
          // A short read raises an archive exception with cause 3. The break stops the loop if
          // that call returns.
          if (CArchiveRead(ar, current, chunk) != chunk)
          {
            AfxThrowArchiveException(3, null);
            break;
          }
          remaining -= chunk;
          current += chunk;
        }
      }
    }

    /// <summary>
    /// Caps each transfer at 1073741823 characters, which is 2147483646 bytes. For example, nCount
    /// 10 moves 20 bytes in one call.
    /// </summary>
    internal unsafe static void SerializeElements(CArchive* ar, char* pElements, int nCount)
    {
      if (nCount != 0 && pElements == null)
      {
        AfxThrowInvalidArgException();
      }
      uint remaining = (uint)nCount;
      byte* current = (byte*)pElements;
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 1073741823U ? 1073741823U : remaining;
          uint bytes = chunk * 2;
          CArchiveWrite(ar, current, bytes);
          remaining -= chunk;
          current += bytes;
        }
      }
      else
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 1073741823U ? 1073741823U : remaining;
          uint bytes = chunk * 2;
          if (CArchiveRead(ar, current, bytes) != bytes)
          {
            AfxThrowArchiveException(3, null);
            break;
          }
          remaining -= chunk;
          current += bytes;
        }
      }
    }

    /// <summary>
    /// Caps each transfer at 536870911 elements, which is 2147483644 bytes, so every byte count
    /// fits in an int.
    /// </summary>
    internal unsafe static void SerializeElements(CArchive* ar, int* pElements, int nCount)
    {
      if (nCount != 0 && pElements == null)
      {
        AfxThrowInvalidArgException();
      }
      uint remaining = (uint)nCount;
      byte* current = (byte*)pElements;
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 536870911U ? 536870911U : remaining;
          uint bytes = chunk * 4;
          CArchiveWrite(ar, current, bytes);
          remaining -= chunk;
          current += bytes;
        }
      }
      else
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 536870911U ? 536870911U : remaining;
          uint bytes = chunk * 4;
          if (CArchiveRead(ar, current, bytes) != bytes)
          {
            AfxThrowArchiveException(3, null);
            break;
          }
          remaining -= chunk;
          current += bytes;
        }
      }
    }

    /// <summary>
    /// Same 4-byte element loop as the int overload. Only the name differs, for callers with
    /// long-typed arrays.
    /// </summary>
    internal unsafe static void SerializeLongElements(CArchive* ar, int* pElements, int nCount)
    {
      if (nCount != 0 && pElements == null)
      {
        AfxThrowInvalidArgException();
      }
      uint remaining = (uint)nCount;
      byte* current = (byte*)pElements;
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 536870911U ? 536870911U : remaining;
          uint bytes = chunk * 4;
          CArchiveWrite(ar, current, bytes);
          remaining -= chunk;
          current += bytes;
        }
      }
      else
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 536870911U ? 536870911U : remaining;
          uint bytes = chunk * 4;
          if (CArchiveRead(ar, current, bytes) != bytes)
          {
            AfxThrowArchiveException(3, null);
            break;
          }
          remaining -= chunk;
          current += bytes;
        }
      }
    }

    /// <summary>
    /// Uses 8-byte elements capped at 268435455 per call, which is 2147483640 bytes. For example, 3
    /// elements move 24 bytes.
    /// </summary>
    internal unsafe static void SerializeElements(CArchive* ar, CTime* pElements, int nCount)
    {
      if (nCount != 0 && pElements == null)
      {
        AfxThrowInvalidArgException();
      }
      uint remaining = (uint)nCount;
      byte* current = (byte*)pElements;
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 268435455U ? 268435455U : remaining;
          uint bytes = chunk * 8;
          CArchiveWrite(ar, current, bytes);
          remaining -= chunk;
          current += bytes;
        }
      }
      else
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 268435455U ? 268435455U : remaining;
          uint bytes = chunk * 8;
          if (CArchiveRead(ar, current, bytes) != bytes)
          {
            AfxThrowArchiveException(3, null);
            break;
          }
          remaining -= chunk;
          current += bytes;
        }
      }
    }

    internal unsafe static void SerializeElements(CArchive* ar, double* pElements, int nCount)
    {
      if (nCount != 0 && pElements == null)
      {
        AfxThrowInvalidArgException();
      }
      uint remaining = (uint)nCount;
      byte* current = (byte*)pElements;
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 268435455U ? 268435455U : remaining;
          uint bytes = chunk * 8;
          CArchiveWrite(ar, current, bytes);
          remaining -= chunk;
          current += bytes;
        }
      }
      else
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 268435455U ? 268435455U : remaining;
          uint bytes = chunk * 8;
          if (CArchiveRead(ar, current, bytes) != bytes)
          {
            AfxThrowArchiveException(3, null);
            break;
          }
          remaining -= chunk;
          current += bytes;
        }
      }
    }

    /// <summary>
    /// Same 4-byte loop as SerializeElements(int*), but for unsigned elements.
    /// </summary>
    internal unsafe static void SerializeElements(CArchive* ar, uint* pElements, int nCount)
    {
      if (nCount != 0 && pElements == null)
      {
        AfxThrowInvalidArgException();
      }
      uint remaining = (uint)nCount;
      byte* current = (byte*)pElements;
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 536870911U ? 536870911U : remaining;
          uint bytes = chunk * 4;
          CArchiveWrite(ar, current, bytes);
          remaining -= chunk;
          current += bytes;
        }
      }
      else
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 536870911U ? 536870911U : remaining;
          uint bytes = chunk * 4;
          if (CArchiveRead(ar, current, bytes) != bytes)
          {
            AfxThrowArchiveException(3, null);
            break;
          }
          remaining -= chunk;
          current += bytes;
        }
      }
    }

    internal unsafe static void SerializeULongElements(CArchive* ar, uint* pElements, int nCount)
    {
      if (nCount != 0 && pElements == null)
      {
        AfxThrowInvalidArgException();
      }
      uint remaining = (uint)nCount;
      byte* current = (byte*)pElements;
      if ((*(int*)((byte*)ar + 24) & 1) == 0)
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 536870911U ? 536870911U : remaining;
          uint bytes = chunk * 4;
          CArchiveWrite(ar, current, bytes);
          remaining -= chunk;
          current += bytes;
        }
      }
      else
      {
        while (remaining > 0U)
        {
          uint chunk = remaining >= 536870911U ? 536870911U : remaining;
          uint bytes = chunk * 4;
          if (CArchiveRead(ar, current, bytes) != bytes)
          {
            AfxThrowArchiveException(3, null);
            break;
          }
          remaining -= chunk;
          current += bytes;
        }
      }
    }

    /// <summary>
    /// Registers kax as an exit function through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterArrayExitHandler()
    {
      _atexit_m(&kax);
    }

    internal unsafe static void InitArrayStringManager()
    {
      jge();
    }

    /// <summary>
    /// Calls SetRect on the rectangle's own four ints, in left, top, right, bottom order.
    /// </summary>
    internal unsafe static void CRectSetRect(CRect* self, int x1, int y1, int x2, int y2)
    {
      SetRect((tagRECT*)self, x1, y1, x2, y2);
    }

    internal unsafe static void RegisterVisualExitHandler()
    {
      _atexit_m(&kcx);
    }

    internal unsafe static void InitVisualStringManager()
    {
      jge();
    }

    /// <summary>
    /// A null CWnd yields a null handle. Otherwise the window handle is read from offset 32. The
    /// other window helpers read offset 32 without this null check.
    /// </summary>
    internal unsafe static HWND__* CWndGetSafeHwnd(CWnd* self)
    {
      HWND__* result;
      if (self == null)
      {
        result = null;
      }
      else
      {
        result = *(HWND__**)((byte*)self + 32);
      }
      return result;
    }

    /// <summary>
    /// Always returns -1, whatever message arrives.
    /// </summary>
    internal unsafe static int VisualObjectGetEventId(IPBX_VisualObject* self, HWND__* hWnd, uint iMsg, uint wParam, int lParam)
    {
      return -1;
    }

    internal unsafe static CRect* CRectConstruct(CRect* self)
    {
      *(int*)self = 0;
      *(int*)((byte*)self + 4) = 0;
      *(int*)((byte*)self + 8) = 0;
      *(int*)((byte*)self + 12) = 0;
      return self;
    }

    internal unsafe static void RegisterVisualCppExitHandler()
    {
      _atexit_m(&kex);
    }

    internal unsafe static void InitVisualCppStringManager()
    {
      jge();
    }

    internal unsafe static int CWndLockWindowUpdate(CWnd* self)
    {
      return LockWindowUpdate(*(HWND__**)((byte*)self + 32));
    }

    /// <summary>
    /// Passing null to LockWindowUpdate releases whichever window is currently locked, so self is
    /// not consulted.
    /// </summary>
    internal unsafe static void CWndUnlockWindowUpdate(CWnd* self)
    {
      LockWindowUpdate(null);
    }

    internal unsafe static void DoDataExchange(CWnd* self, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Disables input to the window handle at offset 32. CWndEnableWindow passes 1 to re-enable it.
    /// </summary>
    internal unsafe static void CWndDisableWindow(CWnd* self)
    {
      EnableWindow(*(HWND__**)((byte*)self + 32), 0);
    }

    internal unsafe static void CWndEnableWindow(CWnd* self)
    {
      EnableWindow(*(HWND__**)((byte*)self + 32), 1);
    }

    /// <summary>
    /// ShowWindow command 5 shows the window and 0 hides it, chosen by bRedraw.
    /// </summary>
    internal unsafe static void CVisualCPPShow(CVisualCPP* self, [MarshalAs(UnmanagedType.U1)] bool bRedraw)
    {
      if (bRedraw)
      {
        CWndShowWindow((CWnd*)self, 5);
      }
      else
      {
        CWndShowWindow((CWnd*)self, 0);
      }
    }

    /// <summary>
    /// false locks updates on this window's handle. true unlocks by passing null, which releases
    /// whatever window is locked.
    /// </summary>
    internal unsafe static void CVisualCPPSetRedraw(CVisualCPP* self, [MarshalAs(UnmanagedType.U1)] bool bRedraw)
    {
      if (bRedraw)
      {
        LockWindowUpdate(null);
      }
      else
      {
        LockWindowUpdate(*(HWND__**)((byte*)self + 32));
      }
    }

    internal unsafe static void CVisualCPPShowWindow(CVisualCPP* self, [MarshalAs(UnmanagedType.U1)] bool bRedraw)
    {
      if (bRedraw)
      {
        CWndShowWindow((CWnd*)self, 5);
      }
      else
      {
        CWndShowWindow((CWnd*)self, 0);
      }
    }

    /// <summary>
    /// Width is right − left. For example, (10, 20, 110, 70) gives a width of 100, and CRectHeight
    /// gives 70 − 20 = 50.
    /// </summary>
    internal unsafe static int CRectWidth(CRect* self)
    {
      return *(int*)((byte*)self + 8) - *(int*)self;
    }

    internal unsafe static int CRectHeight(CRect* self)
    {
      return *(int*)((byte*)self + 12) - *(int*)((byte*)self + 4);
    }

    /// <summary>
    /// Returns the same memory viewed as the native rectangle type, with no copy.
    /// </summary>
    internal unsafe static tagRECT* CRectAsRect(CRect* self)
    {
      return (tagRECT*)self;
    }

    internal unsafe static void RegisterVisualOnTheFlyExitHandler()
    {
      _atexit_m(&khe);
    }

    internal unsafe static void InitVisualOnTheFlyStringManager()
    {
      jge();
    }

    /// <summary>
    /// A null object gives a null handle. Otherwise the handle is read from offset 4.
    /// </summary>
    internal unsafe static void* CGdiObjectGetSafeHandle(CGdiObject* self)
    {
      void* result;
      if (self == null)
      {
        result = null;
      }
      else
      {
        result = *(void**)((byte*)self + 4);
      }
      return result;
    }

    /// <summary>
    /// A null brush passes a null brush handle to FillRect. The device-context handle is read from
    /// offset 4 of the DC object.
    /// </summary>
    internal unsafe static void CDCFillRect(CDC* self, tagRECT* lpRect, CBrush* pBrush)
    {
      HBRUSH__* hbrush;
      if (pBrush == null)
      {
        hbrush = null;
      }
      else
      {
        hbrush = *(HBRUSH__**)((byte*)pBrush + 4);
      }
      FillRect(*(HDC__**)((byte*)self + 4), lpRect, hbrush);
    }

    internal unsafe static void CWndGetClientRect(CWnd* self, tagRECT* lpRect)
    {
      GetClientRect(*(HWND__**)((byte*)self + 32), lpRect);
    }

    internal unsafe static int CWndKillTimer(CWnd* self, uint nIDEvent)
    {
      return KillTimer(*(HWND__**)((byte*)self + 32), nIDEvent);
    }

    /// <summary>
    /// These handlers all pass the message on to CWndDefault and ignore their own arguments.
    /// </summary>
    internal unsafe static int OnEraseBkgnd(CWnd* self, CDC* pDC)
    {
      return CWndDefault(self);
    }

    internal unsafe static void OnKillFocus(CWnd* self, CWnd* pNewWnd)
    {
      CWndDefault(self);
    }

    internal unsafe static void OnMove(CWnd* self, int x, int y)
    {
      CWndDefault(self);
    }

    internal unsafe static void OnSize(CWnd* self, uint nType, int cx, int cy)
    {
      CWndDefault(self);
    }

    internal unsafe static void OnWindowPosChanged(CWnd* self, tagWINDOWPOS* lpwndpos)
    {
      CWndDefault(self);
    }

    internal unsafe static void OnDefaultMessage(CWnd* self)
    {
      CWndDefault(self);
    }

    internal unsafe static void OnTimer(CWnd* self, uint nIDEvent)
    {
      CWndDefault(self);
    }

    /// <summary>
    /// The constructed flag is set only after koc returns. If koc throws, the finally block frees
    /// the 136-byte block through DeleteCallback.
    /// </summary>
    internal unsafe static void CreateParentWindow(CVisualOnTheFly* self, HWND__* hwnd)
    {
      CWndParent* parent;
      CWndParent* memory = (CWndParent*)@new(136U);
      bool constructed = false;
      try
      {
        if (memory != null)
        {
          parent = koc(memory);
        }
        else
        {
          parent = null;
        }
        constructed = true;
      }
      finally
      {
        if (!constructed)
        {
          ___CxxCallUnwindDelDtor(&DeleteCallback, memory);
        }
      }
      *(CWndParent**)((byte*)self + 196) = parent;
      *(void**)((byte*)parent + 128) = *(void**)((byte*)self + 132);
    }

    /// <summary>
    /// The visual variant keeps its value list at 188, its type list at 192 and its result at 184.
    /// The argument and result helpers that follow mirror the non-visual ones at those offsets.
    /// </summary>
    internal unsafe static void ClearArguments(CVisualOnTheFly* self)
    {
      GCHandleGet((sx*)((byte*)self + 188)).Clear();
      GCHandleGet((sw*)((byte*)self + 192)).Clear();
    }

    internal unsafe static void AddBooleanArgument(CVisualOnTheFly* self, [MarshalAs(UnmanagedType.U1)] bool bArg)
    {
      GCHandleGet((sx*)((byte*)self + 188)).Add(bArg);
      GCHandleGet((sw*)((byte*)self + 192)).Add(Type.GetType("System.Boolean"));
    }

    internal unsafe static void AddCharArgument(CVisualOnTheFly* self, [MarshalAs(UnmanagedType.U2)] char cArg)
    {
      GCHandleGet((sx*)((byte*)self + 188)).Add(cArg);
      GCHandleGet((sw*)((byte*)self + 192)).Add(Type.GetType("System.Char"));
    }

    internal unsafe static void AddDoubleArgument(CVisualOnTheFly* self, double dArg)
    {
      GCHandleGet((sx*)((byte*)self + 188)).Add(dArg);
      GCHandleGet((sw*)((byte*)self + 192)).Add(Type.GetType("System.Double"));
    }

    internal unsafe static void AddInt16Argument(CVisualOnTheFly* self, int iArg)
    {
      GCHandleGet((sx*)((byte*)self + 188)).Add((short)iArg);
      GCHandleGet((sw*)((byte*)self + 192)).Add(Type.GetType("System.Int16"));
    }

    internal unsafe static void AddInt32Argument(CVisualOnTheFly* self, int iArg)
    {
      GCHandleGet((sx*)((byte*)self + 188)).Add(iArg);
      GCHandleGet((sw*)((byte*)self + 192)).Add(Type.GetType("System.Int32"));
    }

    internal unsafe static void AddInt64Argument(CVisualOnTheFly* self, int lArg)
    {
      GCHandleGet((sx*)((byte*)self + 188)).Add((long)lArg);
      GCHandleGet((sw*)((byte*)self + 192)).Add(Type.GetType("System.Int64"));
    }

    internal unsafe static void AddUInt16Argument(CVisualOnTheFly* self, uint iArg)
    {
      GCHandleGet((sx*)((byte*)self + 188)).Add((ushort)iArg);
      GCHandleGet((sw*)((byte*)self + 192)).Add(Type.GetType("System.UInt16"));
    }

    internal unsafe static void AddUInt32Argument(CVisualOnTheFly* self, uint iArg)
    {
      GCHandleGet((sx*)((byte*)self + 188)).Add(iArg);
      GCHandleGet((sw*)((byte*)self + 192)).Add(Type.GetType("System.UInt32"));
    }

    internal unsafe static void AddUInt64Argument(CVisualOnTheFly* self, uint lArg)
    {
      GCHandleGet((sx*)((byte*)self + 188)).Add((ulong)lArg);
      GCHandleGet((sw*)((byte*)self + 192)).Add(Type.GetType("System.UInt64"));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GetBooleanResult(CVisualOnTheFly* self)
    {
      return Convert.ToBoolean(GCHandleGet((sy*)((byte*)self + 184))._object);
    }

    [return: MarshalAs(UnmanagedType.U2)]
    internal unsafe static char GetCharResult(CVisualOnTheFly* self)
    {
      return Convert.ToChar(GCHandleGet((sy*)((byte*)self + 184))._object);
    }

    internal unsafe static double GetDoubleResult(CVisualOnTheFly* self)
    {
      return Convert.ToDouble(GCHandleGet((sy*)((byte*)self + 184))._object);
    }

    internal unsafe static int GetInt32Result(CVisualOnTheFly* self)
    {
      return Convert.ToInt32(GCHandleGet((sy*)((byte*)self + 184))._object);
    }

    internal unsafe static int GetInt64Result(CVisualOnTheFly* self)
    {
      return (int)Convert.ToInt64(GCHandleGet((sy*)((byte*)self + 184))._object);
    }

    internal unsafe static uint GetUInt32Result(CVisualOnTheFly* self)
    {
      return Convert.ToUInt32(GCHandleGet((sy*)((byte*)self + 184))._object);
    }

    internal unsafe static uint GetUInt64Result(CVisualOnTheFly* self)
    {
      return (uint)Convert.ToUInt64(GCHandleGet((sy*)((byte*)self + 184))._object);
    }

    /// <summary>
    /// Returns the message map that kjr provides.
    /// </summary>
    internal unsafe static AFX_MSGMAP* GetMessageMap(CVisualOnTheFly* self)
    {
      return kjr();
    }

    internal unsafe static void OnKillFocus(CVisualOnTheFly* self, CWnd* pNewWnd)
    {
      CWndDefault((CWnd*)self);
    }

    /// <summary>
    /// Kills timer id 1 whatever nIDEvent is, then runs default handling. For example, an event for
    /// timer 7 still stops timer 1.
    /// </summary>
    internal unsafe static void OnTimer(CVisualOnTheFly* self, uint nIDEvent)
    {
      KillTimer(*(HWND__**)((byte*)self + 32), 1U);
      CWndDefault((CWnd*)self);
    }

    internal unsafe static int OnEraseBkgnd(CVisualOnTheFly* self, CDC* pDC)
    {
      return CWndDefault((CWnd*)self);
    }

    /// <summary>
    /// Forwards destruction to the base window's OnDestroy.
    /// </summary>
    internal unsafe static void OnDestroy(CVisualOnTheFly* self)
    {
      CWndOnDestroy((CWnd*)self);
    }

    internal static void OnWindowClosed(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// The zu slot holds a UserControl and the zv slot below holds an HwndSource, both with the
    /// same handle pattern as above.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static UserControl GCHandleGet(zu* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      return (UserControl)gchandle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static UserControl GCHandleTarget(zu* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      return (UserControl)gchandle.Target;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static zu* GCHandleAssign(zu* self, UserControl t)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Target = t;
      return self;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static void GCHandleFree(zu* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Free();
      *(int*)self = 0;
    }

    [SecuritySafeCritical, DebuggerStepThrough]
    internal unsafe static zu* GCHandleConstruct(zu* self)
    {
      IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
      *(void**)self = intPtr.ToPointer();
      return self;
    }

    [SecuritySafeCritical]
    internal unsafe static HwndSource GCHandleGet(zv* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      return (HwndSource)gchandle.Target;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static zv* GCHandleAssign(zv* self, HwndSource t)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Target = t;
      return self;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static void GCHandleFree(zv* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Free();
      *(int*)self = 0;
    }

    [SecuritySafeCritical, DebuggerStepThrough]
    internal unsafe static zv* GCHandleConstruct(zv* self)
    {
      IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
      *(void**)self = intPtr.ToPointer();
      return self;
    }

    /// <summary>
    /// Registers klx as an exit function through _atexit_m.
    /// </summary>
    internal unsafe static void RegisterWpfHostExitHandler()
    {
      _atexit_m(&klx);
    }

    internal unsafe static void InitWpfHostStringManager()
    {
      jge();
    }

    /// <summary>
    /// Wraps the desktop window handle in a CWnd through CWndFromHandle.
    /// </summary>
    internal unsafe static CWnd* GetDesktopWnd()
    {
      return CWndFromHandle(GetDesktopWindow());
    }

    internal unsafe static CRuntimeClass* GetNotifierBaseClass()
    {
      return CWndGetThisClass();
    }

    internal unsafe static AFX_MSGMAP* GetMessageMap(CWndNotifier* self)
    {
      return kmi();
    }

    /// <summary>
    /// Kills timer id 1 and runs default handling, like the visual OnTimer.
    /// </summary>
    internal unsafe static void OnTimer(CWndNotifier* self, uint nIDEvent)
    {
      KillTimer(*(HWND__**)((byte*)self + 32), 1U);
      CWndDefault((CWnd*)self);
    }

    internal unsafe static void RegisterNotifierExitHandler()
    {
      _atexit_m(&knw);
    }

    internal unsafe static void InitNotifierStringManager()
    {
      jge();
    }

    internal unsafe static void OnActivate(CWnd* self, uint nState, CWnd* pWndOther, int bMinimized)
    {
      CWndDefault(self);
    }

    internal unsafe static CRuntimeClass* GetParentBaseClass()
    {
      return CWndGetThisClass();
    }

    internal unsafe static AFX_MSGMAP* GetMessageMap(CWndParent* self)
    {
      return kog();
    }

    /// <summary>
    /// Records at offset 0 whether the module is a DLL and at offset 4 the instance handle. The
    /// attach call with reason 1 happens only for a DLL, and the destructor issues the matching
    /// detach with reason 0.
    /// </summary>
    internal unsafe static PostDllMain* PostDllMainConstruct(PostDllMain* self)
    {
      *(int*)self = 0;
      *(int*)self = AfxIsModuleDll();
      HINSTANCE__* instance = AfxGetInstanceHandleHelper();
      *(HINSTANCE__**)((byte*)self + 4) = instance;
      if (*(int*)self != 0)
      {
        InternalDllMain(instance, 1U, null);
      }
      return self;
    }

    internal unsafe static void PostDllMainDestruct(PostDllMain* self)
    {
      if (*(int*)self != 0)
      {
        InternalDllMain(*(HINSTANCE__**)((byte*)self + 4), 0U, null);
      }
    }

    /// <summary>
    /// Calls RawDllMain for attach on construction. The paired destructor calls it for detach.
    /// </summary>
    internal unsafe static PostRawDllMain* PostRawDllMainConstruct(PostRawDllMain* self)
    {
      RawDllMain(null, 1U, null);
      return self;
    }

    internal unsafe static void PostRawDllMainDestruct(PostRawDllMain* self)
    {
      RawDllMain(null, 0U, null);
    }

    /// <summary>
    /// Attaches now and registers PostRawDllMainExit, so the matching detach runs at module exit.
    /// </summary>
    internal unsafe static void InitPostRawDllMain()
    {
      RawDllMain(null, 1U, null);
      _atexit_m(&PostRawDllMainExit);
    }

    internal unsafe static void PostRawDllMainExit()
    {
      RawDllMain(null, 0U, null);
    }

    /// <summary>
    /// Boxes a GCHandle rebuilt from lockHandle, or returns null when the field is null.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static ValueType LockGetHandle()
    {
      ValueType result;
      if (lockHandle != null)
      {
        IntPtr intPtr = new IntPtr(lockHandle);
        result = GCHandle.FromIntPtr(intPtr);
      }
      else
      {
        result = null;
      }
      return result;
    }

    /// <summary>
    /// Clears lockHandle and then hands the new lock object to kot.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static void LockSet(object value)
    {
      lockHandle = null;
      kot(value);
    }

    /// <summary>
    /// Initialization is judged solely by whether kou returns an object.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LockIsInitialized()
    {
      int result;
      if (kou() == null)
      {
        result = 0;
      }
      else
      {
        result = 1;
      }
      return result != 0;
    }

    /// <summary>
    /// The first call creates the lock object and resets the count. For example, from an
    /// uninitialized state two calls leave lockRefCount at 2.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal static void LockAddRef()
    {
      if (!LockIsInitialized())
      {
        LockSet(new object());
        lockRefCount = 0;
      }
      lockRefCount++;
    }

    /// <summary>
    /// At zero the lock is torn down through kov. There is no check against going below zero.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal static void LockRelease()
    {
      lockRefCount--;
      if (lockRefCount == 0)
      {
        kov();
      }
    }

    /// <summary>
    /// Monitor.Enter needs the lock object, so this requires an initialized lock. LockTryEnter
    /// checks that first.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal static void LockEnter()
    {
      Monitor.Enter(kou());
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static void LockExit()
    {
      Monitor.Exit(kou());
    }

    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LockTryEnter()
    {
      // Enters only when the lock exists and reports whether it did, so callers can skip the work
      // instead of failing.
      bool result = false;
      if (LockIsInitialized())
      {
        LockEnter();
        result = true;
      }
      return result;
    }

    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LockTryExit()
    {
      bool result = false;
      if (LockIsInitialized())
      {
        LockExit();
        result = true;
      }
      return result;
    }

    /// <summary>
    /// Adds a reference, which creates the lock if needed, and reports whether the lock now exists.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LockInitialize()
    {
      LockAddRef();
      return LockIsInitialized();
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static void LockDestruct()
    {
      LockRelease();
    }

    /// <summary>
    /// Appends func to the exit list whose size, end and begin are passed by pointer. A null func,
    /// or a lock that cannot be entered, returns -1 without changing the list. On success it
    /// returns 0.
    /// </summary>
    [SecurityCritical]
    internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
      delegate*<void> result = null;
      bool flag = true;
      if (func == null)
      {
        return -1;
      }
      if (LockTryEnter() == flag)
      {
        try
        {
          try
          {
            delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
            delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
            // The used length is in bytes, and shifting it right by 2 converts it to 4-byte slots.
            int used = (int)((byte*)end - (byte*)begin);
            // Growth happens when the used slots reach the capacity. For example, 32 slots all
            // used triggers a reallocation.
            if (*__pexit_list_size - 1 < (uint)used >> 2)
            {
              try
              {
                // The new byte size is the current size plus min(current bytes, 2048). For
                // example, 32 slots (128 bytes) becomes 256 bytes and 64 slots. At 1024 slots,
                // 2048 bytes are added, giving 1536 slots.
                uint size = *__pexit_list_size * 4;
                uint grow;
                if (size < 2048U)
                {
                  grow = size;
                }
                else
                {
                  grow = 2048U;
                }
                IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(size + grow)));
                end = (delegate*<void>*)((byte*)block.ToPointer() + used);
                begin = (delegate*<void>*)block.ToPointer();
                uint count = *__pexit_list_size;
                uint increment;
                if (512U < count)
                {
                  increment = 512U;
                }
                else
                {
                  increment = count;
                }
                *__pexit_list_size = count + increment;
              }
              catch (OutOfMemoryException)
              {
                // If the larger reallocation runs out of memory, it retries with only 16 extra
                // bytes, which is 4 slots. A second failure is swallowed by the outer catch, and
                // the method returns -1.
                IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(*__pexit_list_size * 4 + 16)));
                end = (delegate*<void>*)((byte*)block.ToPointer() + ((byte*)end - (byte*)begin));
                begin = (delegate*<void>*)block.ToPointer();
                *__pexit_list_size = *__pexit_list_size + 4;
              }
            }
            *end = func;
            // The new end and begin are re-encoded only after func is stored, so readers never see
            // an end that covers an unwritten slot.
            end++;
            result = func;
            *__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
            *__ponexitend_e = (delegate*<void>*)EncodePointer(end);
          }
          catch (OutOfMemoryException)
          {
          }
        }
        finally
        {
          // Releases the lock on every path, including the swallowed out-of-memory case.
          LockTryExit();
        }
        if (result != null)
        {
          return 0;
        }
      }
      return -1;
    }

    /// <summary>
    /// Allocates 128 bytes (32 slots), stores the encoded pointer in jbg and jbk, and sets jbh to
    /// 32. These are the same values _initatexit_app_domain writes to its begin, end and size
    /// fields. Returns 1 only when the lock exists.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static int _initatexit_m()
    {
      bool flag = true;
      int result = 0;
      if (LockInitialize() == flag)
      {
        IntPtr intPtr = Marshal.AllocHGlobal(128);
        jbg = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
        jbk = jbg;
        jbh = 32U;
        result = 1;
      }
      return result;
    }

    /// <summary>
    /// Same setup for the app-domain list, but it returns 1 even when the lock could not be
    /// initialized.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static int _initatexit_app_domain()
    {
      bool flag = true;
      if (LockInitialize() == flag)
      {
        IntPtr intPtr = Marshal.AllocHGlobal(128);
        __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
        __onexitend_app_domain = __onexitbegin_app_domain;
        __exit_list_size_app_domain = 32U;
      }
      return 1;
    }

    /// <summary>
    /// Forwards to the overload that takes an unsigned count, converting count to uint.
    /// </summary>
    [SecurityCritical, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
    {
      __ehvec_dtor(ptr, size, (uint)count, destructor);
    }

    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
      throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
      throw new ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
      throw new ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
      ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Builds a Guid from the native layout: a 4-byte field, two 2-byte fields at offsets 4 and 6,
    /// then the 8 bytes starting at offset 8.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static Guid ToManagedGuid(_GUID* guid)
    {
      Guid result = new Guid(*(uint*)guid, *(ushort*)((byte*)guid + 4), *(ushort*)((byte*)guid + 6), ((byte*)guid)[8], ((byte*)guid)[9], ((byte*)guid)[10], ((byte*)guid)[11], ((byte*)guid)[12], ((byte*)guid)[13], ((byte*)guid)[14], ((byte*)guid)[15]);
      return result;
    }

    /// <summary>
    /// False while the recorded native DllMain reason is 0 or 1 (process detach or attach), and
    /// true for any higher reason.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool __scrt_is_safe_for_managed_code()
    {
      int result;
      if (__scrt_native_dllmain_reason > 1U)
      {
        result = 1;
      }
      else
      {
        result = 0;
      }
      return result != 0;
    }

    /// <summary>
    /// Keeps a boxed constant alive and returns 0. The cookie is not read.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static int KeepAliveCallback(void* cookie)
    {
      GC.KeepAlive(2147483647);
      return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsInitializationRequired()
    {
      int result;
      // Initialization is needed when kpn holds and jbr is unset, or when kpo holds, jby is unset
      // and native startup is still uninitialized.
      if ((kpn() && !jbr) || (kpo() && !jby && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized))
      {
        result = 1;
      }
      else
      {
        result = 0;
      }
      return result != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasNativeInitialization()
    {
      return jbp;
    }

    internal unsafe static void ResetIsDefaultDomain()
    {
      isDefaultDomain = 0;
    }

    internal unsafe static void ResetUninitialized()
    {
      uninitialized = 0;
    }

    internal unsafe static void ResetHasNative()
    {
      hasNative = false;
    }

    internal unsafe static void ResetInitializedPerAppDomain()
    {
      initializedPerAppDomain = Progress.NotStarted;
    }

    internal unsafe static void ResetInitializedPerProcess()
    {
      initializedPerProcess = Progress.NotStarted;
    }

    internal unsafe static void ResetInitializedVtables()
    {
      initializedVtables = Progress.NotStarted;
    }

    internal unsafe static void ResetInitializedNative()
    {
      initializedNative = Progress.NotStarted;
    }

    [SecuritySafeCritical]
    internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* self)
    {
      // The message is stored before kpr runs, so a failure there is reported with this text by
      // LanguageSupportInitialize.
      GCHandleAssign((adk*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
      kpr();
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static void InitializeUninitializer(LanguageSupport* self)
    {
      // Sets the failure text for this step, then registers OnDomainUnload to run when the module
      // is unloaded.
      GCHandleAssign((adk*)self, "The C++ module failed to load during registration for the unload events.\n");
      RegisterModuleUninitializer(OnDomainUnload);
    }

    [SecurityCritical]
    internal static void RunAppExitCallbacks()
    {
      _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callbacks and clears jbr. Only when jbv is set does it run C runtime exit,
    /// reset the startup state and clear jbv. It always clears jby and returns 0.
    /// </summary>
    [SecurityCritical]
    internal unsafe static int NativeExitCallback(void* cookie)
    {
      _exit_callback();
      jbr = false;
      if (jbv)
      {
        _cexit();
        __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
        jbv = false;
      }
      jby = false;
      return 0;
    }

    [PrePrepareMethod, SecurityCritical, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnDomainUnload(object sender, EventArgs e)
    {
      // Runs only for the default domain. Only the first caller sees Interlocked.Exchange return
      // 0, so the callbacks cannot run twice.
      if (isDefaultDomain != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
      {
        // jbs counts initialized users. The caller that brings it to 0 runs kqi after the app exit
        // callbacks.
        bool lastDomain = Interlocked.Decrement(ref jbs) == 0;
        RunAppExitCallbacks();
        if (lastDomain)
        {
          kqi();
        }
      }
    }

    [SecurityCritical, DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void Cleanup(LanguageSupport* self, Exception innerException)
    {
      try
      {
        // Undoes the increment made in LanguageSupportInitialize. An exception raised here is
        // wrapped together with the original one, so neither is lost.
        bool lastDomain = Interlocked.Decrement(ref jbs) == 0;
        RunAppExitCallbacks();
        if (lastDomain)
        {
          kqi();
        }
      }
      catch (Exception nestedException)
      {
        ThrowNestedModuleLoadException(innerException, nestedException);
      }
      catch
      {
        ThrowNestedModuleLoadException(innerException, null);
      }
    }

    [SecurityCritical]
    internal unsafe static LanguageSupport* LanguageSupportConstruct(LanguageSupport* self)
    {
      // Allocates the string handle slot that holds the current failure message.
      GCHandleConstruct((adk*)self);
      return self;
    }

    [SecurityCritical]
    internal unsafe static void LanguageSupportDestruct(LanguageSupport* self)
    {
      GCHandleFree((adk*)self);
    }

    [SecurityCritical, DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void LanguageSupportInitialize(LanguageSupport* self)
    {
      bool counted = false;
      // The increment runs inside a finally block of a constrained region, so it cannot be
      // interrupted partway. The counted flag is set only after it, which lets Cleanup undo
      // exactly what was done.
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
        GCHandleAssign((adk*)self, "The C++ module failed to load.\n");
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
        }
        finally
        {
          Interlocked.Increment(ref jbs);
          counted = true;
        }
        // Runs the remaining initialization. Any step that reassigns the message before failing
        // changes the text reported below.
        kqf(self);
      }
      catch (Exception innerException)
      {
        if (counted)
        {
          Cleanup(self, innerException);
        }
        // Undoes the count if it was taken, then throws ModuleLoadException with the last message
        // stored in the handle and the original exception.
        ThrowModuleLoadException(GCHandleGet((adk*)self), innerException);
      }
      catch
      {
        if (counted)
        {
          Cleanup(self, null);
        }
        ThrowModuleLoadException(GCHandleGet((adk*)self), null);
      }
    }

    /// <summary>
    /// Reads the failure message held by the adk slot, using the same handle pattern as the other
    /// slot types.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static string GCHandleGet(adk* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      return (string)gchandle.Target;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static adk* GCHandleAssign(adk* self, string t)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Target = t;
      return self;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static void GCHandleFree(adk* self)
    {
      IntPtr o = new IntPtr(*(int*)self);
      GCHandle gchandle = (GCHandle)o;
      gchandle.Free();
      *(int*)self = 0;
    }

    [SecuritySafeCritical, DebuggerStepThrough]
    internal unsafe static adk* GCHandleConstruct(adk* self)
    {
      IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
      *(void**)self = intPtr.ToPointer();
      return self;
    }

    /// <summary>
    /// Returns the handle of the module that defines ThisModule, which ResolveMethodToken uses to
    /// look up methods.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle ThisModuleHandle()
    {
      return typeof(ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static delegate*<void*> ResolveMethodToken(delegate*<void*> methodToken)
    {
      // Treats the pointer value as a metadata token, resolves it to a method in this module and
      // returns that method's native entry point.
      IntPtr functionPointer = ThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer();
      return (delegate*<void*>)functionPointer.ToPointer();
    }
}
