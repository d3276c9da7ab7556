/*
 * Bridges native MFC/ATL code and managed .NET code through one static class. It declares the
 * native runtime, Win32, MFC and ATL entry points it needs, then builds helpers on them.
 * Typed-array serializers move element buffers through an archive in size-capped pieces, and a
 * string-array container supports appending, indexing and clearing. Paired argument and type lists
 * are built for the on-the-fly objects, and their managed results are converted back to native
 * types. GCHandle slots stored as ints pass managed objects and strings across the boundary.
 * Module load and unload is coordinated through DllMain calls, encoded exit lists, a
 * reference-counted lock object and static counters shared by the startup and unload handlers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using Microsoft.VisualC;
using Microsoft.VisualC.MFC;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Management;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Data.SqlTypes;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>
    /// Once-only latch for aqy: Interlocked.Exchange writes 1 into it, and only the caller that
    /// found 0 runs the exit callbacks; aqi puts it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int adl;

    /// <summary>
    /// ado, adt, ady and aeb hold b.Progress.State values that aqn, aql, aqk and aqm reset to their
    /// defaults; FixedAddressValueType keeps each static at one fixed address so native code can
    /// hold a pointer to it.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State ado;

    /// <summary>
    /// Flag that aqj resets to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool adq;

    [FixedAddressValueType]
    internal static b.Progress.State adt;

    /// <summary>
    /// Gate for aqy: while it is 0 the unload handler does nothing at all; aqh sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int adv;

    [FixedAddressValueType]
    internal static b.Progress.State ady;

    [FixedAddressValueType]
    internal static b.Progress.State aeb;

    /// <summary>
    /// Capacity, in entries, of the per-appdomain exit list; _initatexit_app_domain sets it to 32
    /// for the 128-byte block it allocates.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Start of the per-appdomain exit list, kept in the form returned by _encode_pointer rather
    /// than as a raw address.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End marker of that list; it equals the start while the list is empty, which is how
    /// _initatexit_app_domain leaves it.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value that ari turns back into a handle; while it is null, ari returns null
    /// instead.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static void* aeq;

    /// <summary>
    /// Reference count of lock users: arn increments it (after restarting it at 0 when it creates a
    /// new lock object), and arr releases the lock through arl when it falls back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int aer;

    /// <summary>
    /// _encode_pointer, _decode_pointer and _encoded_null come from the C runtime; this class uses
    /// _encode_pointer to store the heads of both exit lists.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encode_pointer")]
    public unsafe static extern void* _encode_pointer(void* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_decode_pointer"), ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* _decode_pointer(void* p0);

    [DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_encoded_null"), ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* _encoded_null();

    /// <summary>
    /// ThisCall declarations from here on take the object they act on as the first pointer
    /// argument; overloads such as aru, asg and ash differ only in the type of the later arguments.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern ATL.ad* aru(ATL.ad* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowInvalidArgException();

    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowOleException(int p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void delete(void* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void arv(void* p0);

    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowMemoryException();

    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int RegCloseKey(HKEY__* p0);

    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int lstrcmpiW(char* p0, char* p1);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void GetSystemInfo(_SYSTEM_INFO* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
    public unsafe static extern int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
    public unsafe static extern int GetVersionExW(_OSVERSIONINFOW* p0);

    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern HINSTANCE__* GetModuleHandleW(char* p0);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void arw(ATL.ae* p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern char* arx(ATL.ae* p0);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern ATL.ad* aru(ATL.ad* p0, ATL.ad* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
    public unsafe static extern ATL.ad* aru(ATL.ad* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void ary(ATL.ad* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* @new(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public static extern int AfxOleInit();

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int InitCommonControlsEx(tagINITCOMMONCONTROLSEX* p0);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern AFX_MAINTAIN_STATE2* arz(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void AfxEnableControlContainer(COccManager* p0);

    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int AfxDeactivateActCtx(uint p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern CWinApp* asa(CWinApp* p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int asb(CWinApp* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
    public unsafe static extern void asc(CWinApp* p0);

    /// <summary>
    /// Declared without DllImport: MethodImplOptions.Unmanaged marks it as a native method of this
    /// module and PreserveSig keeps its return value unchanged, as with ata, InternalDllMain,
    /// RawDllMain and _getFiberPtrId.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern AFX_MODULE_STATE* AfxGetStaticModuleState();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern char* ase(ATL.ae* p0);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int asf(ATL.ae* p0);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern ATL.ad* asg(ATL.ad* p0, ATL.ad* p1);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern ATL.ad* asg(ATL.ad* p0, char* p1);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern ATL.ad* ash(ATL.ad* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int asi(ATL.ad* p0, char* p1, char* p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int asj(ATL.ad* p0, char* p1, int p2);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern ATL.ad* ask(ATL.ad* p0);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern ATL.ad* asl(ATL.ad* p0, ATL.ad* p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern ATL.ad* asm(ATL.ad* p0, ATL.ad* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int asn(char* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void aso(ATL.ae* p0, char* p1, int p2, char* p3, int p4);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
    public unsafe static extern ATL.ad* aru(ATL.ad* p0, ATL.IAtlStringMgr* p1);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern ATL.IAtlStringMgr* asp(ATL.ad* p0);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int asq(ATL.ad* p0, char* p1);

    /// <summary>
    /// asr and ass move raw bytes for an archive; the serializers below compare asr's return with
    /// the requested byte count and call ass without checking any result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern uint asr(CArchive* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void ass(CArchive* p0, void* p1, uint p2);

    /// <summary>
    /// ast and asu carry the element count that precedes each serialized array: asu writes it, and
    /// ast's result sizes the array before reading.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern uint ast(CArchive* p0);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void asu(CArchive* p0, uint p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int __CxxDetectRethrow(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void asv(CArchive* p0, ATL.ad* p1, int p2);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int memcpy_s(void* p0, uint p1, void* p2, uint p3);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern CObList* asw(CObList* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
    public unsafe static extern __POSITION* asx(CObList* p0, CObject* p1);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void asy(CObList* p0);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void asz(CObList* p0);

    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int AfxMessageBox(char* p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern void AfxThrowArchiveException(int p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int _localtime64_s(tm* p0, long* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void* ata(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    public unsafe static extern long _mktime64(tm* p0);

    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern CWnd* atc(HWND__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
    public unsafe static extern int SetRect(tagRECT* p0, int p1, int p2, int p3, int p4);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
    public unsafe static extern CWnd* atd(CWnd* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void ate(CWnd* p0);

    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int EnableWindow(HWND__* p0, int p1);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern ATL.ad* ash(ATL.ad* p0, ATL.ae* p1);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern ATL.ad* atf(ATL.ad* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern ATL.ae* atg(ATL.ae* p0, ATL.IAtlStringMgr* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void ath(ATL.ae* p0);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern ATL.ad* aru(ATL.ad* p0, sbyte* p1, ATL.IAtlStringMgr* p2);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int ati(CWnd* p0, HWND__* p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
    public unsafe static extern HWND__* atj(CWnd* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
    public unsafe static extern int atk(CWnd* p0, CControlCreationInfo* p1, uint p2, tagPOINT* p3, tagSIZE* p4, CWnd* p5, uint p6);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void atl(CWnd* p0, int p1, int p2, int p3, int p4, int p5);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern void atm(CWnd* p0, CWnd* p1);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int atn(CWnd* p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
    public unsafe static extern int KillTimer(HWND__* p0, uint p1);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern CControlCreationInfo* ato(CControlCreationInfo* p0);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void Sleep(uint p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void MFCM80EnsureManagedInitialization();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
    public unsafe static extern void OutputDebugStringW(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern ATL.IAtlStringMgr* AfxGetStringManager();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int CopyRect(tagRECT* p0, tagRECT* p1);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern CRuntimeClass* atp();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int DestroyWindow(HWND__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public unsafe static extern int atq(CWnd* p0, char* p1, char* p2, uint p3, tagRECT* p4, CWnd* p5, uint p6, CCreateContext* p7);

    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int atr(CWnd* p0, uint p1, uint p2, int p3);

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern HWND__* GetDesktopWindow();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
    public static extern int AfxIsModuleDll();

    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public unsafe static extern HINSTANCE__* AfxGetInstanceHandleHelper();

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void* _getFiberPtrId();

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    /// <summary>
    /// ats, att and atu report load failures; ara passes ats the current message text plus the
    /// caught exception, and aqz passes atu the original failure plus any cleanup exception.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void ats(string p0, Exception p1);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    public static extern void ats(string p0);

    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    public static extern void att();

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void atu(Exception p0, Exception p1);

    /// <summary>
    /// atv registers an EventHandler; aqt uses it to hook aqy up for unload events.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    public static extern void atv(EventHandler p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _cexit();

    [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    /// <summary>
    /// Turns an HRESULT into an MFC exception: one specific value becomes a memory exception and
    /// every other value goes to AfxThrowOleException. No success check is made here, so even 0
    /// reaching this method is thrown as an OLE exception.
    /// </summary>
    internal static void aet(int hr)
    {
        // AfxThrowMemoryException throws, so the OLE call below is reached only for the other
        // values.
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Returns 0 and does no work.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Reads the int stored 4 bytes into the SystemInfo block and casts it to WindowsVersion; there
    /// is no range check, so any stored int becomes an enum value even if no member is named for
    /// it.
    /// </summary>
    internal unsafe static WindowsVersion aey(SystemInfo* e)
    {
        return (WindowsVersion)(*(int*)((byte*)e + 4));
    }

    /// <summary>
    /// Does nothing with either the object or the archive, so nothing is written or read.
    /// </summary>
    internal unsafe static void aez(CObject* e, CArchive* ar)
    {
    }

    internal unsafe static void afa(CObject* e)
    {
    }

    internal unsafe static void afb(CObject* e, CDumpContext* dc)
    {
    }

    /// <summary>
    /// Returns the same fixed version number on every call.
    /// </summary>
    internal static int PBX_GetVersion()
    {
        return 68096;
    }

    /// <summary>
    /// Passes the application object, viewed as its CWinApp base, to asc.
    /// </summary>
    internal unsafe static void aff(CElvavelPBNINetApp* e)
    {
        asc((CWinApp*)e);
    }

    /// <summary>
    /// Checked copy: calls memcpy_s and turns its result code into an MFC exception. For example, a
    /// destination size smaller than _N gives a nonzero code, and any nonzero code not listed below
    /// still ends in an invalid-argument exception.
    /// </summary>
    internal unsafe static void afk(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        switch (memcpy_s(_S1, _S1max, _S2, _N))
        {
            // Codes 0 and 80 are treated as success and return without throwing.
            case 0:
            case 80:
                return;
            // Code 12 becomes a memory exception, and codes 22 and 34 become invalid-argument
            // exceptions.
            case 12:
                AfxThrowMemoryException();
                break;
            case 22:
            case 34:
                AfxThrowInvalidArgException();
                break;
        }
        // Every other code falls through to here and is thrown as an invalid argument.
        AfxThrowInvalidArgException();
    }

    /// <summary>
    /// Hands p straight to delete with no null check of its own.
    /// </summary>
    internal unsafe static void afs(void* p)
    {
        delete(p);
    }

    /// <summary>
    ///       Hashes a string using SHA1. Return a base 64 encoded string.
    /// </summary>
    /// <param name="value">string value to hash</param>
    /// <returns>Hashed value as a string</returns>
    internal unsafe static string agd(CPBNILinker* e, string value)
    {
        // A new provider is created on each call. The result is the Base64 form of the 20-byte
        // digest, which is always 28 characters long. Encoding.GetBytes throws on a null value, so
        // value must not be null.
        SHA1CryptoServiceProvider sHA1CryptoServiceProvider = new SHA1CryptoServiceProvider();
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
        return Convert.ToBase64String(sHA1CryptoServiceProvider.ComputeHash(bytes));
    }

    /// <summary>
    ///     Encrypts a UTF-8 encoded string with the given algorithm and the key string.
    /// The Key string is hashed using SHA512 and the first [keysize] characters of its base 64 form are used as key and IV.
    /// </summary>
    /// <param name="algo">[in]: SymmetricAlgorithm to be used for encryption (like Rijndael, AES..)</param>
    /// <param name="value">[in]: string to be encrypted</param>
    /// <param name="key">[in]: string to use as key for encryption and must be used for decryption</param>
    /// <returns>encrypted string</returns>
    internal unsafe static string age(CPBNILinker* e, SymmetricAlgorithm algo, string value, string key)
    {
        // The key text is hashed with SHA-512 (64 bytes, 88 Base64 characters) and cut to
        // KeySize/8 characters. For example, a 256-bit algorithm keeps the first 32 characters,
        // and their bytes form a 32-byte key.
        SHA512Managed sHA512Managed = new SHA512Managed();
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(key);
        // Base64 text is ASCII, so each kept character becomes exactly one UTF-8 byte; KeySize/8
        // must not exceed 88 or Substring throws.
        string s = Convert.ToBase64String(sHA512Managed.ComputeHash(bytes)).Substring(0, algo.KeySize / 8);
        // The same bytes are passed as both key and IV, so the IV is fixed by the key string alone
        // and decryption has to derive its transform the same way.
        ICryptoTransform transform2 = algo.CreateEncryptor(System.Text.Encoding.UTF8.GetBytes(s), System.Text.Encoding.UTF8.GetBytes(s));
        byte[] bytes2 = System.Text.Encoding.UTF8.GetBytes(value);
        MemoryStream stream = new MemoryStream();
        CryptoStream cryptoStream = new CryptoStream(stream, transform2, CryptoStreamMode.Write);
        cryptoStream.Write(bytes2, 0, bytes2.Length);
        // FlushFinalBlock writes the padded last block; reading the MemoryStream before it would
        // miss that block. MemoryStream.ToArray still returns the data after the stream is closed.
        cryptoStream.FlushFinalBlock();
        cryptoStream.Close();
        return Convert.ToBase64String(stream.ToArray());
    }

    internal unsafe static string agf(CPBNILinker* e, string wmiClass, string wmiProperty)
    {
        // Only the first instance returned for the WMI class is examined; any later instances are
        // ignored.
        ManagementObjectCollection.ManagementObjectEnumerator enumerator = new ManagementClass(wmiClass).GetInstances().GetEnumerator();
        // No instance, a missing entry for the property, and a null value each return the literal
        // text "NULL" instead of null.
        if (!enumerator.MoveNext())
        {
            return "NULL";
        }
        ManagementObject managementObject = (ManagementObject)enumerator.Current;
        if (managementObject == null)
        {
            return "NULL";
        }
        if (managementObject.Properties[wmiProperty] == null)
        {
            return "NULL";
        }
        if (managementObject.Properties[wmiProperty].Value == null)
        {
            return "NULL";
        }
        // Any non-null value is turned into text with ToString.
        return managementObject.Properties[wmiProperty].Value.ToString();
    }

    /// <summary>
    /// Looks up a method id in the list whose head position is at offset 16 of e and copies that
    /// entry's name and signature into sName and sSignature. The loop does not stop at a match, so
    /// with duplicate ids the last matching entry in list order wins; with no match both outputs
    /// keep their old contents.
    /// </summary>
    internal unsafe static void ahd(CPBNILinker* e, ushort mid, ATL.ad* sName, ATL.ad* sSignature)
    {
        __POSITION* position = *(__POSITION**)((byte*)e + 16);
        while (position != null)
        {
            CObList.CNode* node = (CObList.CNode*)position;
            // The position moves on before the node is used: the first pointer of a node is read
            // as the next position, and the walk ends at null.
            position = *(__POSITION**)position;
            // The node data at offset 8 is the method record: its first ushort is the id, and its
            // name and signature strings sit at offsets 4 and 8.
            CPBNIMethod* method = *(CPBNIMethod**)((byte*)node + 8);
            if (*(ushort*)method == mid)
            {
                asg(sName, (ATL.ad*)((byte*)method + 4));
                asg(sSignature, (ATL.ad*)((byte*)method + 8));
            }
        }
    }

    /// <summary>
    /// True exactly when asq returns 0 for the two strings.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ahf(ATL.ad* str1, char* psz2)
    {
        return asq(str1, psz2) == 0;
    }

    /// <summary>
    /// Opposite of ahf: true exactly when asq returns nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ahg(ATL.ad* str1, char* psz2)
    {
        return asq(str1, psz2) != 0;
    }

    /// <summary>
    /// Appends newElement to the string array e and returns its index. The count is at offset 8 and
    /// the buffer pointer at offset 4, with 4-byte slots. For example, a count of 3 grows to 4
    /// through aij, the string is assigned into slot 3 at byte offset 12, and 3 is returned.
    /// </summary>
    internal unsafe static int ahh(cc* e, ATL.ad* newElement)
    {
        int num = *(int*)((byte*)e + 8);
        // A negative count cannot be grown from, so it throws before aij is ever called.
        if (num < 0)
        {
            AfxThrowInvalidArgException();
        }
        aij(e, num + 1, -1);
        asg((ATL.ad*)(*(byte**)((byte*)e + 4) + num * 4), newElement);
        return num;
    }

    /// <summary>
    /// Serializes the string array, with bit 0 of the archive's int at offset 24 choosing the
    /// direction. When the bit is clear, the count is written with asu; when set, the count is read
    /// with ast and the array is resized with aij. asv then gets the current buffer and count, so
    /// the resize must happen first or asv would fill the old buffer.
    /// </summary>
    internal unsafe static void ahj(cc* e, CArchive* o)
    {
        if ((*(int*)((byte*)o + 24) & 1) == 0)
        {
            asu(o, (uint)(*(int*)((byte*)e + 8)));
        }
        else
        {
            aij(e, (int)ast(o), -1);
        }
        asv(o, *(ATL.ad**)((byte*)e + 4), *(int*)((byte*)e + 8));
    }

    /// <summary>
    /// Same pattern for the bool array: aik resizes it on read and ail moves the elements.
    /// </summary>
    internal unsafe static void ahl(cd* e, CArchive* o)
    {
        if ((*(int*)((byte*)o + 24) & 1) == 0)
        {
            asu(o, (uint)(*(int*)((byte*)e + 8)));
        }
        else
        {
            aik(e, (int)ast(o), -1);
        }
        ail(o, *(bool**)((byte*)e + 4), *(int*)((byte*)e + 8));
    }

    /// <summary>
    /// Same pattern for the char array, using aim to resize and ain to move the elements.
    /// </summary>
    internal unsafe static void ahn(ce* e, CArchive* o)
    {
        if ((*(int*)((byte*)o + 24) & 1) == 0)
        {
            asu(o, (uint)(*(int*)((byte*)e + 8)));
        }
        else
        {
            aim(e, (int)ast(o), -1);
        }
        ain(o, *(char**)((byte*)e + 4), *(int*)((byte*)e + 8));
    }

    /// <summary>
    /// Same pattern for the int array, using aio to resize and aip to move the elements.
    /// </summary>
    internal unsafe static void ahp(cf* e, CArchive* o)
    {
        if ((*(int*)((byte*)o + 24) & 1) == 0)
        {
            asu(o, (uint)(*(int*)((byte*)e + 8)));
        }
        else
        {
            aio(e, (int)ast(o), -1);
        }
        aip(o, *(int**)((byte*)e + 4), *(int*)((byte*)e + 8));
    }

    /// <summary>
    /// Same pattern for the cg int array, using aiq to resize and air to move the elements.
    /// </summary>
    internal unsafe static void ahr(cg* e, CArchive* o)
    {
        if ((*(int*)((byte*)o + 24) & 1) == 0)
        {
            asu(o, (uint)(*(int*)((byte*)e + 8)));
        }
        else
        {
            aiq(e, (int)ast(o), -1);
        }
        air(o, *(int**)((byte*)e + 4), *(int*)((byte*)e + 8));
    }

    /// <summary>
    /// Same pattern for the CTime array, using ais to resize and ait to move the 8-byte elements.
    /// </summary>
    internal unsafe static void aht(ch* e, CArchive* o)
    {
        if ((*(int*)((byte*)o + 24) & 1) == 0)
        {
            asu(o, (uint)(*(int*)((byte*)e + 8)));
        }
        else
        {
            ais(e, (int)ast(o), -1);
        }
        ait(o, *(ATL.CTime**)((byte*)e + 4), *(int*)((byte*)e + 8));
    }

    /// <summary>
    /// Same pattern for the double array, using aiu to resize and aiv to move the elements.
    /// </summary>
    internal unsafe static void ahv(cj* e, CArchive* o)
    {
        if ((*(int*)((byte*)o + 24) & 1) == 0)
        {
            asu(o, (uint)(*(int*)((byte*)e + 8)));
        }
        else
        {
            aiu(e, (int)ast(o), -1);
        }
        aiv(o, *(double**)((byte*)e + 4), *(int*)((byte*)e + 8));
    }

    /// <summary>
    /// Same pattern for the ck uint array, using aiw to resize and aix to move the elements.
    /// </summary>
    internal unsafe static void ahx(ck* e, CArchive* o)
    {
        if ((*(int*)((byte*)o + 24) & 1) == 0)
        {
            asu(o, (uint)(*(int*)((byte*)e + 8)));
        }
        else
        {
            aiw(e, (int)ast(o), -1);
        }
        aix(o, *(uint**)((byte*)e + 4), *(int*)((byte*)e + 8));
    }

    /// <summary>
    /// Same pattern for the cl uint array, using aiy to resize and aiz to move the elements.
    /// </summary>
    internal unsafe static void ahz(cl* e, CArchive* o)
    {
        if ((*(int*)((byte*)o + 24) & 1) == 0)
        {
            asu(o, (uint)(*(int*)((byte*)e + 8)));
        }
        else
        {
            aiy(e, (int)ast(o), -1);
        }
        aiz(o, *(uint**)((byte*)e + 4), *(int*)((byte*)e + 8));
    }

    /// <summary>
    /// Moves nCount bools between pElements and the archive in pieces of at most 2147483647 bytes,
    /// so each byte count given to ass or asr fits in a signed 32-bit value. A null buffer is
    /// accepted only when nCount is 0.
    /// </summary>
    internal unsafe static void ail(CArchive* ar, bool* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        // Bit 0 clear selects the write path: ass is called once per piece and its result is not
        // checked.
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            bool* ptr = pElements;
            while (num > 0)
            {
                uint chunk = (num < 2147483647u) ? num : 2147483647u;
                ass(ar, ptr, chunk);
                num -= chunk;
                ptr += chunk;
            }
        }
        else
        {
            // Bit 0 set selects the read path: a short read from asr throws an archive exception
            // with code 3, and the break matters only if that call returns.
            uint num2 = (uint)nCount;
            bool* ptr2 = pElements;
            while (num2 > 0)
            {
                uint num3 = (num2 < 2147483647u) ? num2 : 2147483647u;
                if (asr(ar, ptr2, num3) != num3)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }
                num2 -= num3;
                ptr2 += num3;
            }
        }
    }

    /// <summary>
    /// Same as ail for 2-byte chars. A piece holds at most 1073741823 elements, so the byte count
    /// chunk*2 stays below 2^31. For example, nCount 10 moves one 20-byte piece; the pointer
    /// advances by elements, not bytes.
    /// </summary>
    internal unsafe static void ain(CArchive* ar, char* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            char* ptr = pElements;
            while (num > 0)
            {
                uint chunk = (num < 1073741823u) ? num : 1073741823u;
                ass(ar, ptr, chunk * 2);
                num -= chunk;
                ptr += chunk;
            }
        }
        else
        {
            uint num2 = (uint)nCount;
            char* ptr2 = pElements;
            while (num2 > 0)
            {
                uint chunk2 = (num2 < 1073741823u) ? num2 : 1073741823u;
                uint num3 = chunk2 * 2;
                if (asr(ar, ptr2, num3) != num3)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }
                num2 -= chunk2;
                ptr2 += chunk2;
            }
        }
    }

    /// <summary>
    /// Same for 4-byte ints: at most 536870911 elements per piece keeps chunk*4 below 2^31. For
    /// example, 1000 ints move as one 4000-byte piece.
    /// </summary>
    internal unsafe static void aip(CArchive* ar, int* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            int* ptr = pElements;
            while (num > 0)
            {
                uint chunk = (num < 536870911u) ? num : 536870911u;
                ass(ar, ptr, chunk * 4);
                num -= chunk;
                ptr += chunk;
            }
        }
        else
        {
            uint num2 = (uint)nCount;
            int* ptr2 = pElements;
            while (num2 > 0)
            {
                uint chunk2 = (num2 < 536870911u) ? num2 : 536870911u;
                uint num3 = chunk2 * 4;
                if (asr(ar, ptr2, num3) != num3)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }
                num2 -= chunk2;
                ptr2 += chunk2;
            }
        }
    }

    /// <summary>
    /// Same code as aip; ahr uses it for the cg array.
    /// </summary>
    internal unsafe static void air(CArchive* ar, int* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            int* ptr = pElements;
            while (num > 0)
            {
                uint chunk = (num < 536870911u) ? num : 536870911u;
                ass(ar, ptr, chunk * 4);
                num -= chunk;
                ptr += chunk;
            }
        }
        else
        {
            uint num2 = (uint)nCount;
            int* ptr2 = pElements;
            while (num2 > 0)
            {
                uint chunk2 = (num2 < 536870911u) ? num2 : 536870911u;
                uint num3 = chunk2 * 4;
                if (asr(ar, ptr2, num3) != num3)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }
                num2 -= chunk2;
                ptr2 += chunk2;
            }
        }
    }

    /// <summary>
    /// Same for 8-byte CTime values, with at most 268435455 elements per piece (2147483640 bytes).
    /// The pointer advances by byte arithmetic, chunk*8, which lands on the same element boundary
    /// as typed stepping would.
    /// </summary>
    internal unsafe static void ait(CArchive* ar, ATL.CTime* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            ATL.CTime* ptr = pElements;
            while (num > 0)
            {
                uint chunk = (num < 268435455u) ? num : 268435455u;
                ass(ar, ptr, chunk * 8);
                num -= chunk;
                ptr = (ATL.CTime*)((byte*)ptr + chunk * 8);
            }
        }
        else
        {
            uint num2 = (uint)nCount;
            ATL.CTime* ptr2 = pElements;
            while (num2 > 0)
            {
                uint chunk2 = (num2 < 268435455u) ? num2 : 268435455u;
                uint num3 = chunk2 * 8;
                if (asr(ar, ptr2, num3) != num3)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }
                num2 -= chunk2;
                ptr2 = (ATL.CTime*)((byte*)ptr2 + num3);
            }
        }
    }

    /// <summary>
    /// Same for doubles, with the same 268435455-element limit per piece.
    /// </summary>
    internal unsafe static void aiv(CArchive* ar, double* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            double* ptr = pElements;
            while (num > 0)
            {
                uint chunk = (num < 268435455u) ? num : 268435455u;
                ass(ar, ptr, chunk * 8);
                num -= chunk;
                ptr += chunk;
            }
        }
        else
        {
            uint num2 = (uint)nCount;
            double* ptr2 = pElements;
            while (num2 > 0)
            {
                uint chunk2 = (num2 < 268435455u) ? num2 : 268435455u;
                uint num3 = chunk2 * 8;
                if (asr(ar, ptr2, num3) != num3)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }
                num2 -= chunk2;
                ptr2 += chunk2;
            }
        }
    }

    /// <summary>
    /// Same for uints, with 536870911 elements per piece; ahx uses it.
    /// </summary>
    internal unsafe static void aix(CArchive* ar, uint* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            uint* ptr = pElements;
            while (num > 0)
            {
                uint chunk = (num < 536870911u) ? num : 536870911u;
                ass(ar, ptr, chunk * 4);
                num -= chunk;
                ptr += chunk;
            }
        }
        else
        {
            uint num2 = (uint)nCount;
            uint* ptr2 = pElements;
            while (num2 > 0)
            {
                uint chunk2 = (num2 < 536870911u) ? num2 : 536870911u;
                uint num3 = chunk2 * 4;
                if (asr(ar, ptr2, num3) != num3)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }
                num2 -= chunk2;
                ptr2 += chunk2;
            }
        }
    }

    /// <summary>
    /// Same code as aix; ahz uses it for the cl array.
    /// </summary>
    internal unsafe static void aiz(CArchive* ar, uint* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            uint num = (uint)nCount;
            uint* ptr = pElements;
            while (num > 0)
            {
                uint chunk = (num < 536870911u) ? num : 536870911u;
                ass(ar, ptr, chunk * 4);
                num -= chunk;
                ptr += chunk;
            }
        }
        else
        {
            uint num2 = (uint)nCount;
            uint* ptr2 = pElements;
            while (num2 > 0)
            {
                uint chunk2 = (num2 < 536870911u) ? num2 : 536870911u;
                uint num3 = chunk2 * 4;
                if (asr(ar, ptr2, num3) != num3)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }
                num2 -= chunk2;
                ptr2 += chunk2;
            }
        }
    }

    /// <summary>
    /// Always returns -1 and ignores the window, message and both parameters.
    /// </summary>
    internal unsafe static int ajj(IPBX_VisualObject* e, HWND__* hWnd, uint iMsg, uint wParam, int lParam)
    {
        return -1;
    }

    /// <summary>
    /// Transfers no data in either direction.
    /// </summary>
    internal unsafe static void ajt(CWnd* e, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Disables the window whose handle is stored at offset 32 of the CWnd; ajv below enables the
    /// same handle by passing 1.
    /// </summary>
    internal unsafe static void aju(CWnd* e)
    {
        EnableWindow(*(HWND__**)((byte*)e + 32), 0);
    }

    internal unsafe static void ajv(CWnd* e)
    {
        EnableWindow(*(HWND__**)((byte*)e + 32), 1);
    }

    /// <summary>
    /// Frees the GCHandle stored as an int at offset 4 and zeroes the slot, so the same handle is
    /// not freed a second time through this object.
    /// </summary>
    internal unsafe static void akd(CControlCreationInfoEx* e)
    {
        ((GCHandle)new IntPtr(*(int*)((byte*)e + 4))).Free();
        *(int*)((byte*)e + 4) = 0;
    }

    /// <summary>
    /// Passes e, viewed as a CWnd, to ate.
    /// </summary>
    internal unsafe static void akg(eo* e)
    {
        ate((CWnd*)e);
    }

    /// <summary>
    /// Empties the pending argument list (handle at offset 252) and its parallel type list (offset
    /// 256), then forces a full garbage collection so the boxed arguments dropped by Clear can be
    /// reclaimed.
    /// </summary>
    internal unsafe static void akp(CVisualOnTheFly* e)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 252));
        ((List<object>)((GCHandle)managedArgList).Target).Clear();
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 256));
        ((List<Type>)((GCHandle)managedTypeList).Target).Clear();
        GC.Collect();
    }

    /// <summary>
    /// Each add method appends the value to the argument list and its Type to the type list
    /// together, so index i in both lists always describes the same argument; adding to only one
    /// list would misalign every later argument.
    /// </summary>
    internal unsafe static void akq(CVisualOnTheFly* e, [MarshalAs(UnmanagedType.U1)] bool bArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 252));
        ((List<object>)((GCHandle)managedArgList).Target).Add(bArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 256));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.Boolean"));
    }

    internal unsafe static void aks(CVisualOnTheFly* e, [MarshalAs(UnmanagedType.U2)] char cArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 252));
        ((List<object>)((GCHandle)managedArgList).Target).Add(cArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 256));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.Char"));
    }

    internal unsafe static void akw(CVisualOnTheFly* e, double dArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 252));
        ((List<object>)((GCHandle)managedArgList).Target).Add(dArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 256));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.Double"));
    }

    /// <summary>
    /// Narrows to Int16 with an unchecked cast: 70000 keeps only its low 16 bits and is stored as
    /// 4464.
    /// </summary>
    internal unsafe static void aky(CVisualOnTheFly* e, int iArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 252));
        ((List<object>)((GCHandle)managedArgList).Target).Add((short)iArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 256));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.Int16"));
    }

    internal unsafe static void ala(CVisualOnTheFly* e, int iArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 252));
        ((List<object>)((GCHandle)managedArgList).Target).Add(iArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 256));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.Int32"));
    }

    /// <summary>
    /// Widens to Int64 with the sign kept, so -1 stays -1.
    /// </summary>
    internal unsafe static void alc(CVisualOnTheFly* e, int lArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 252));
        ((List<object>)((GCHandle)managedArgList).Target).Add((long)lArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 256));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.Int64"));
    }

    /// <summary>
    /// Narrows to UInt16 by dropping the high bits, so 65537 is stored as 1.
    /// </summary>
    internal unsafe static void ali(CVisualOnTheFly* e, uint iArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 252));
        ((List<object>)((GCHandle)managedArgList).Target).Add((ushort)iArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 256));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.UInt16"));
    }

    internal unsafe static void alk(CVisualOnTheFly* e, uint iArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 252));
        ((List<object>)((GCHandle)managedArgList).Target).Add(iArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 256));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.UInt32"));
    }

    /// <summary>
    /// Widens to UInt64, so the value never changes.
    /// </summary>
    internal unsafe static void alm(CVisualOnTheFly* e, uint lArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 252));
        ((List<object>)((GCHandle)managedArgList).Target).Add((ulong)lArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 256));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.UInt64"));
    }

    /// <summary>
    /// Reads the result object from the CGCRoot whose handle is at offset 248 and converts it with
    /// Convert.ToBoolean; a null result gives false, and an object that cannot be converted makes
    /// Convert throw.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool alr(CVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 248));
        return Convert.ToBoolean(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    [return: MarshalAs(UnmanagedType.U2)]
    internal unsafe static char als(CVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 248));
        return Convert.ToChar(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    internal unsafe static double alu(CVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 248));
        return Convert.ToDouble(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    /// <summary>
    /// Convert.ToInt32 rounds fractional results and throws on values outside the int range; a null
    /// result gives 0.
    /// </summary>
    internal unsafe static int alv(CVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 248));
        return Convert.ToInt32(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    /// <summary>
    /// Converts through Int64 and then truncates to 32 bits unchecked, so 4294967297 comes back as
    /// 1.
    /// </summary>
    internal unsafe static int alw(CVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 248));
        return (int)Convert.ToInt64(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    internal unsafe static uint aly(CVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 248));
        return Convert.ToUInt32(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    /// <summary>
    /// Converts through UInt64 and then truncates, so 4294967296 comes back as 0.
    /// </summary>
    internal unsafe static uint alz(CVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 248));
        return (uint)Convert.ToUInt64(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    /// <summary>
    /// Ignores e and returns ame's result.
    /// </summary>
    internal unsafe static AFX_MSGMAP* amd(CVisualOnTheFly* e)
    {
        return ame();
    }

    /// <summary>
    /// Calls atn on e first. Then, if the embedded window at offset 164 has a handle, it passes 0,
    /// 0, cx, cy and 1 to atl so that window follows the new size.
    /// </summary>
    internal unsafe static void amf(CVisualOnTheFly* e, uint nType, int cx, int cy)
    {
        atn((CWnd*)e);
        CWnd* ptr = (CWnd*)((byte*)e + 164);
        // ptr is the address of an embedded window, not a loaded pointer, so the deciding test is
        // the nonzero handle at its offset 32.
        if (ptr != null && *(int*)((byte*)ptr + 32) != 0)
        {
            atl(ptr, 0, 0, cx, cy, 1);
        }
    }

    /// <summary>
    /// Calls atm first, then moves keyboard focus to the managed Control held by the CGCRoot at
    /// offset 160. This happens only when the embedded window has a handle and the byte at offset
    /// 272 of e is 0.
    /// </summary>
    internal unsafe static void amg(CVisualOnTheFly* e, CWnd* pOldWnd)
    {
        atm((CWnd*)e, pOldWnd);
        CWnd* ptr = (CWnd*)((byte*)e + 164);
        if (ptr != null && *(int*)((byte*)ptr + 32) != 0 && *(byte*)((byte*)e + 272) == 0)
        {
            nint cGCRoot = new IntPtr(*(int*)((byte*)e + 160));
            ((Control)((CGCRoot)((GCHandle)cGCRoot).Target)._object).Focus();
        }
    }

    /// <summary>
    /// Ignores nIDEvent and always kills timer id 1 on the handle at offset 32 before calling atn
    /// on e.
    /// </summary>
    internal unsafe static void amh(CVisualOnTheFly* e, uint nIDEvent)
    {
        KillTimer(*(HWND__**)((byte*)e + 32), 1u);
        atn((CWnd*)e);
    }

    /// <summary>
    /// Compares against str2's character buffer obtained through ase; true when asq returns
    /// nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ahg(ATL.ad* str1, ATL.ad* str2)
    {
        return asq(str1, ase((ATL.ae*)str2)) != 0;
    }

    /// <summary>
    /// Frees the GCHandle stored as an int in the first slot of e and zeroes the slot; amj and amk
    /// cannot be used on e again until a new handle is stored there.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void ami(ep* e)
    {
        nint compilerResults = new IntPtr(*(int*)e);
        ((GCHandle)compilerResults).Free();
        *(int*)e = 0;
    }

    /// <summary>
    /// Retargets the existing handle rather than allocating one, so the slot must already hold a
    /// live handle; e is returned so calls can be chained.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ep* amj(ep* e, CompilerResults t)
    {
        nint compilerResults = new IntPtr(*(int*)e);
        GCHandle handle = (GCHandle)compilerResults;
        // GCHandle is a struct, but setting Target writes to the shared handle table, so the
        // change is seen by every reader of the stored int.
        handle.Target = t;
        return e;
    }

    /// <summary>
    /// Reads the target back and casts it; a target of any other type makes the cast throw.
    /// </summary>
    internal unsafe static CompilerResults amk(ep* e)
    {
        nint num = new IntPtr(*(int*)e);
        return (CompilerResults)((GCHandle)num).Target;
    }

    /// <summary>
    /// Same free-and-zero step for the slot that holds a CGCRoot.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void aml(eq* e)
    {
        nint cGCRoot = new IntPtr(*(int*)e);
        ((GCHandle)cGCRoot).Free();
        *(int*)e = 0;
    }

    /// <summary>
    /// Same retargeting as amj for a CGCRoot; the slot must already hold a live handle.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static eq* amm(eq* e, CGCRoot t)
    {
        nint cGCRoot = new IntPtr(*(int*)e);
        GCHandle handle = (GCHandle)cGCRoot;
        handle.Target = t;
        return e;
    }

    internal unsafe static CGCRoot amn(eq* e)
    {
        nint num = new IntPtr(*(int*)e);
        return (CGCRoot)((GCHandle)num).Target;
    }

    /// <summary>
    /// amo, amp and ams repeat the free-and-zero step for their own wrapper types.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void amo(er* e)
    {
        nint cGCRoot = new IntPtr(*(int*)e);
        ((GCHandle)cGCRoot).Free();
        *(int*)e = 0;
    }

    [DebuggerStepThrough]
    internal unsafe static void amp(es* e)
    {
        nint cGCRoot = new IntPtr(*(int*)e);
        ((GCHandle)cGCRoot).Free();
        *(int*)e = 0;
    }

    [DebuggerStepThrough]
    internal unsafe static void ams(bk* e)
    {
        nint cGCRoot = new IntPtr(*(int*)e);
        ((GCHandle)cGCRoot).Free();
        *(int*)e = 0;
    }

    /// <summary>
    /// Returns the element count kept at offset 8.
    /// </summary>
    internal unsafe static int amv(cc* e)
    {
        return *(int*)((byte*)e + 8);
    }

    /// <summary>
    /// Clears the string array: destroys each element with ary, releases the buffer with arv, then
    /// zeroes the buffer pointer, the field at offset 12 and the count. With a null buffer, only
    /// the fields at offsets 8 and 12 are zeroed.
    /// </summary>
    internal unsafe static void amw(cc* e)
    {
        if (*(int*)((byte*)e + 4) != 0)
        {
            int num = 0;
            // The if before the do-while skips the loop when the count is 0, since a do-while
            // alone would run once.
            if (num < *(int*)((byte*)e + 8))
            {
                do
                {
                    ary((ATL.ad*)(*(byte**)((byte*)e + 4) + num * 4));
                }
                while (++num < *(int*)((byte*)e + 8));
            }
            arv(*(void**)((byte*)e + 4));
            *(int*)((byte*)e + 4) = 0;
        }
        *(int*)((byte*)e + 12) = 0;
        *(int*)((byte*)e + 8) = 0;
    }

    /// <summary>
    /// Bounds-checked element address: valid indexes run from 0 to count-1, so with a count of 3,
    /// index 3 throws. The null return is reached only if the throwing call returns.
    /// </summary>
    internal unsafe static ATL.ad* amx(cc* e, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)e + 8))
        {
            return (ATL.ad*)(*(byte**)((byte*)e + 4) + nIndex * 4);
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Bounds-checked assignment over the same range; an out-of-range index throws instead of
    /// growing the array as ahh does.
    /// </summary>
    internal unsafe static void amy(cc* e, int nIndex, ATL.ad* newElement)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)e + 8))
        {
            asg((ATL.ad*)(*(byte**)((byte*)e + 4) + nIndex * 4), newElement);
            return;
        }
        AfxThrowInvalidArgException();
    }

    /// <summary>
    /// Returns atp's result.
    /// </summary>
    internal unsafe static CRuntimeClass* ana()
    {
        return atp();
    }

    /// <summary>
    /// Same as akp for the non-visual object, whose argument and type list handles sit at offsets
    /// 72 and 76.
    /// </summary>
    internal unsafe static void any(CNonVisualOnTheFly* e)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 72));
        ((List<object>)((GCHandle)managedArgList).Target).Clear();
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 76));
        ((List<Type>)((GCHandle)managedTypeList).Target).Clear();
        GC.Collect();
    }

    /// <summary>
    /// Non-visual counterparts of the add methods above, with the same paired-list rule and the
    /// same narrowing and widening casts.
    /// </summary>
    internal unsafe static void anz(CNonVisualOnTheFly* e, [MarshalAs(UnmanagedType.U1)] bool bArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 72));
        ((List<object>)((GCHandle)managedArgList).Target).Add(bArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 76));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.Boolean"));
    }

    internal unsafe static void aob(CNonVisualOnTheFly* e, [MarshalAs(UnmanagedType.U2)] char cArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 72));
        ((List<object>)((GCHandle)managedArgList).Target).Add(cArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 76));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.Char"));
    }

    internal unsafe static void aof(CNonVisualOnTheFly* e, double dArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 72));
        ((List<object>)((GCHandle)managedArgList).Target).Add(dArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 76));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.Double"));
    }

    /// <summary>
    /// The Int16 cast drops high bits as in aky, so 70000 becomes 4464.
    /// </summary>
    internal unsafe static void aoh(CNonVisualOnTheFly* e, int iArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 72));
        ((List<object>)((GCHandle)managedArgList).Target).Add((short)iArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 76));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.Int16"));
    }

    internal unsafe static void aoj(CNonVisualOnTheFly* e, int iArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 72));
        ((List<object>)((GCHandle)managedArgList).Target).Add(iArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 76));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.Int32"));
    }

    internal unsafe static void aol(CNonVisualOnTheFly* e, int lArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 72));
        ((List<object>)((GCHandle)managedArgList).Target).Add((long)lArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 76));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.Int64"));
    }

    /// <summary>
    /// The UInt16 cast drops high bits, so 65537 becomes 1.
    /// </summary>
    internal unsafe static void aor(CNonVisualOnTheFly* e, uint iArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 72));
        ((List<object>)((GCHandle)managedArgList).Target).Add((ushort)iArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 76));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.UInt16"));
    }

    internal unsafe static void aot(CNonVisualOnTheFly* e, uint iArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 72));
        ((List<object>)((GCHandle)managedArgList).Target).Add(iArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 76));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.UInt32"));
    }

    internal unsafe static void aov(CNonVisualOnTheFly* e, uint lArg)
    {
        nint managedArgList = new IntPtr(*(int*)((byte*)e + 72));
        ((List<object>)((GCHandle)managedArgList).Target).Add((ulong)lArg);
        nint managedTypeList = new IntPtr(*(int*)((byte*)e + 76));
        ((List<Type>)((GCHandle)managedTypeList).Target).Add(Type.GetType("System.UInt64"));
    }

    /// <summary>
    /// The result readers for the non-visual object read the CGCRoot at offset 68 and convert it
    /// the same way alr to alz do.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool apa(CNonVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 68));
        return Convert.ToBoolean(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    [return: MarshalAs(UnmanagedType.U2)]
    internal unsafe static char apb(CNonVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 68));
        return Convert.ToChar(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    internal unsafe static double apd(CNonVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 68));
        return Convert.ToDouble(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    internal unsafe static int ape(CNonVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 68));
        return Convert.ToInt32(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    /// <summary>
    /// Truncates the Int64 result to 32 bits, so 4294967297 comes back as 1.
    /// </summary>
    internal unsafe static int apf(CNonVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 68));
        return (int)Convert.ToInt64(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    internal unsafe static uint aph(CNonVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 68));
        return Convert.ToUInt32(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    /// <summary>
    /// Truncates the UInt64 result to 32 bits, so 4294967296 comes back as 0.
    /// </summary>
    internal unsafe static uint api(CNonVisualOnTheFly* e)
    {
        nint cGCRoot = new IntPtr(*(int*)((byte*)e + 68));
        return (uint)Convert.ToUInt64(((CGCRoot)((GCHandle)cGCRoot).Target)._object);
    }

    /// <summary>
    /// Returns atp's result, like ana.
    /// </summary>
    internal unsafe static CRuntimeClass* apm()
    {
        return atp();
    }

    /// <summary>
    /// Same timer handling as amh: kills timer id 1 on the handle at offset 32, then calls atn.
    /// </summary>
    internal unsafe static void apt(CWndNotifier* e, uint nIDEvent)
    {
        KillTimer(*(HWND__**)((byte*)e + 32), 1u);
        atn((CWnd*)e);
    }

    /// <summary>
    /// Fills the PostDllMain record: offset 0 gets whether the module is a DLL and offset 4 its
    /// instance handle. Only for a DLL is InternalDllMain called, with reason 1 (process attach);
    /// apv later checks the same flag before calling reason 0.
    /// </summary>
    internal unsafe static PostDllMain* apu(PostDllMain* e)
    {
        *(int*)e = 0;
        *(int*)e = AfxIsModuleDll();
        HINSTANCE__* intPtr = AfxGetInstanceHandleHelper();
        *(HINSTANCE__**)((byte*)e + 4) = intPtr;
        if (*(int*)e != 0)
        {
            InternalDllMain(intPtr, 1u, null);
        }
        return e;
    }

    /// <summary>
    /// Calls InternalDllMain with reason 0 (process detach) and the saved handle, but only if the
    /// record says the module is a DLL.
    /// </summary>
    internal unsafe static void apv(PostDllMain* e)
    {
        if (*(int*)e != 0)
        {
            InternalDllMain(*(HINSTANCE__**)((byte*)e + 4), 0u, null);
        }
    }

    /// <summary>
    /// Calls RawDllMain for attach with a null instance and returns e unchanged.
    /// </summary>
    internal unsafe static PostRawDllMain* apy(PostRawDllMain* e)
    {
        RawDllMain(null, 1u, null);
        return e;
    }

    /// <summary>
    /// Calls RawDllMain for attach and registers aqa with _atexit_m, so the matching detach runs
    /// when that exit list is processed.
    /// </summary>
    internal unsafe static void apz()
    {
        RawDllMain(null, 1u, null);
        _atexit_m((delegate*<void>)(&aqa));
    }

    internal unsafe static void aqa()
    {
        RawDllMain(null, 0u, null);
    }

    /// <summary>
    /// False only when the native DllMain reason is exactly 0 or 1 and the vcclrit reason is still
    /// uint.MaxValue. For example, reason 1 with vcclrit at MaxValue gives false, while reason
    /// MaxValue gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool aqb()
    {
        return __native_dllmain_reason == uint.MaxValue || __native_vcclrit_reason != uint.MaxValue || (__native_dllmain_reason != 1 && __native_dllmain_reason != 0);
    }

    /// <summary>
    /// Ignores cookie and returns 0.
    /// </summary>
    internal unsafe static int aqc(void* cookie)
    {
        GC.KeepAlive(2147483647);
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool aqf()
    {
        // True when aqd() holds and aed is false, or when aqe() holds, aef is false and native
        // startup is still uninitialized.
        return (aqd() && !aed) || (aqe() && !aef && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    /// <summary>
    /// aqh to aqn each reset one static: aqh clears adv, aqi adl, aqj adq, and aqk, aql, aqm and
    /// aqn set ady, adt, aeb and ado to their default states.
    /// </summary>
    internal static void aqh()
    {
        adv = 0;
    }

    internal static void aqi()
    {
        adl = 0;
    }

    internal static void aqj()
    {
        adq = false;
    }

    internal static void aqk()
    {
        ady = default(b.Progress.State);
    }

    internal static void aql()
    {
        adt = default(b.Progress.State);
    }

    internal static void aqm()
    {
        aeb = default(b.Progress.State);
    }

    internal static void aqn()
    {
        ado = default(b.Progress.State);
    }

    /// <summary>
    /// Stores the failure message before calling aqg, so a failure report that reads the message
    /// through arg names this step.
    /// </summary>
    internal unsafe static void aqp(b.LanguageSupport* e)
    {
        arf((ex*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        aqg();
    }

    /// <summary>
    /// Stores the unload-registration message first, then registers aqy through atv.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void aqt(b.LanguageSupport* e)
    {
        arf((ex*)e, "The C++ module failed to load during registration for the unload events.\n");
        atv(aqy);
    }

    /// <summary>
    /// Runs the application exit callback directly.
    /// </summary>
    internal static void aqv()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Exit callback: runs _exit_callback and clears aed. If aej is set, it also calls _cexit,
    /// returns native startup to uninitialized and clears aej; aef is cleared last. cookie is
    /// unused, and the result is always 0.
    /// </summary>
    internal unsafe static int aqw(void* cookie)
    {
        _exit_callback();
        aed = false;
        if (aej)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            aej = false;
        }
        aef = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), PrePrepareMethod]
    internal static void aqy(object source, EventArgs arguments)
    {
        // adv must be nonzero, and Exchange lets only the first caller that finds adl at 0
        // through, so a repeated unload event runs the callbacks only once.
        if (adv != 0 && Interlocked.Exchange(ref adl, 1) == 0)
        {
            // aeg is decremented before the callback. If it was 2 it drops to 1 and aqx is
            // skipped; if it was 1 it drops to 0 and aqx runs after the callback.
            bool last = Interlocked.Decrement(ref aeg) == 0;
            _app_exit_callback();
            if (last)
            {
                aqx();
            }
        }
    }

    /// <summary>
    /// Undo path called by ara: drops the aeg count, runs the application exit callback and calls
    /// aqx if the count reached 0. Any exception from this cleanup goes to atu together with
    /// innerException, the failure that started the cleanup.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough]
    internal unsafe static void aqz(b.LanguageSupport* e, Exception innerException)
    {
        try
        {
            bool last = Interlocked.Decrement(ref aeg) == 0;
            aqv();
            if (last)
            {
                aqx();
            }
        }
        catch (Exception exception)
        {
            atu(innerException, exception);
        }
        catch
        {
            // Throws that are not Exception objects are reported with null as the second
            // exception.
            atu(innerException, null);
        }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough]
    internal unsafe static void ara(b.LanguageSupport* e)
    {
        // flag records whether aeg was incremented, so the error path undoes the count only when
        // it was actually taken.
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            arf((ex*)e, "The C++ module failed to load.\n");
            // The increment and the flag update sit in the finally block of an empty try, so a
            // thread abort cannot fall between them and leave aeg raised while flag is still
            // false.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref aeg);
                flag = true;
            }
            // aqu runs the rest of initialization; any exception after the increment reaches the
            // handlers below.
            aqu(e);
        }
        catch (Exception exception)
        {
            if (flag)
            {
                aqz(e, exception);
            }
            // After cleanup, ats receives the message most recently stored through arf together
            // with the exception.
            ats(arg((ex*)e), exception);
        }
        catch
        {
            if (flag)
            {
                aqz(e, null);
            }
            ats(arg((ex*)e), null);
        }
    }

    /// <summary>
    /// Allocates the message handle for a new LanguageSupport and returns it; arc frees the handle
    /// again.
    /// </summary>
    internal unsafe static b.LanguageSupport* arb(b.LanguageSupport* e)
    {
        ard((ex*)e);
        return e;
    }

    internal unsafe static void arc(b.LanguageSupport* e)
    {
        are((ex*)e);
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores it at e as a 32-bit int, the form
    /// in which every handle slot in this class is kept.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ex* ard(ex* e)
    {
        *(int*)e = (int)(IntPtr)GCHandle.Alloc(null);
        return e;
    }

    /// <summary>
    /// Frees the message handle and zeroes the slot so it cannot be freed twice.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void are(ex* e)
    {
        nint cStringFragment = new IntPtr(*(int*)e);
        ((GCHandle)cStringFragment).Free();
        *(int*)e = 0;
    }

    /// <summary>
    /// Retargets the existing handle to the new message text instead of allocating another one;
    /// returns e.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ex* arf(ex* e, string t)
    {
        nint cStringFragment = new IntPtr(*(int*)e);
        GCHandle handle = (GCHandle)cStringFragment;
        handle.Target = t;
        return e;
    }

    /// <summary>
    /// Reads the stored message back as a string; it is null until arf has stored one.
    /// </summary>
    internal unsafe static string arg(ex* e)
    {
        nint num = new IntPtr(*(int*)e);
        return (string)((GCHandle)num).Target;
    }

    /// <summary>
    /// Rebuilds a GCHandle from the raw value in aeq and returns it boxed; returns null while aeq
    /// is null, which lets callers test for a missing handle.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ValueType ari()
    {
        if (aeq != null)
        {
            nint value = new IntPtr(aeq);
            return GCHandle.FromIntPtr(value);
        }
        return null;
    }

    /// <summary>
    /// True when ark returns a lock object.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool arm()
    {
        return ark() != null;
    }

    /// <summary>
    /// Makes sure the lock object exists, then counts one more user. When it is absent, a plain
    /// object is created, aeq is cleared, the object is handed to arj and the count restarts at 0.
    /// The count is incremented in either case, so the first call leaves aer at 1.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void arn()
    {
        if (!arm())
        {
            object obj = new object();
            aeq = null;
            arj(obj);
            aer = 0;
        }
        ++aer;
    }

    /// <summary>
    /// Enters the monitor on the lock object and returns true; with no lock object it does nothing
    /// and returns false. Every true result needs a matching arp.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool aro()
    {
        bool result = false;
        if (arm())
        {
            Monitor.Enter(ark());
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Leaves the monitor entered by aro, returning false and doing nothing when no lock object
    /// exists.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool arp()
    {
        bool result = false;
        if (arm())
        {
            Monitor.Exit(ark());
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Ensures the lock object exists and reports whether it now does; both exit-list initializers
    /// test this result.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool arq()
    {
        arn();
        return arm();
    }

    /// <summary>
    /// Drops one user; when aer reaches 0, arl releases the lock. Each arn or arq call should be
    /// balanced by one call here.
    /// </summary>
    [DebuggerStepThrough]
    internal static void arr()
    {
        --aer;
        if (aer == 0)
        {
            arl();
        }
    }

    /// <summary>
    /// Sets up the module exit list: 128 bytes of unmanaged memory from AllocHGlobal, stored
    /// encoded in aeo, with aep equal to it so the list starts empty, and aen set to 32 entries.
    /// Returns 1 only when arq succeeds; otherwise it returns 0 and allocates nothing.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        bool flag = true;
        int result = 0;
        if (arq() == flag)
        {
            nint cpp_quote = Marshal.AllocHGlobal(128);
            aeo = (delegate*<void>*)_encode_pointer(cpp_quote.ToPointer());
            aep = aeo;
            // 32 entries of 4-byte pointers fill the 128-byte block exactly.
            aen = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the per-appdomain exit list, except that it returns 1 even when arq fails and
    /// the list is left unset.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        bool flag = true;
        if (arq() == flag)
        {
            nint value = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(value.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Returns the handle of the module that defines b.ThisModule; art resolves tokens against it.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle ars()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the value of methodToken as a metadata method token, resolves it in that module and
    /// returns the resolved method's actual entry point as a callable function pointer.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> art(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = ars();
        RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
        nint functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
