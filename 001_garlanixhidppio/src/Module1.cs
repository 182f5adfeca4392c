/*
 * Provides module-level helpers for a mixed native and managed module: sized frees and array
 * allocators for native container storage, destructor shims that forward to tidy routines, and the
 * load, unload and exit bookkeeping for the managed side. Loading goes through LoadModuleSafely.
 * It stages an error text in a GCHandle slot, counts the module in ActiveModuleCount and then runs
 * initialization. The unload and failure paths both decrement that count and run domain cleanup
 * only when it reaches zero. A lock object is reference-counted by EnterLockScope and
 * ExitLockScope, and the exit lists start as unmanaged blocks behind encoded pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    #region Methods
    /// <summary>
    /// Bound to an unmanaged sized delete that takes both the pointer and the byte count, so every
    /// caller must pass the same size the block was allocated with.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe extern static void delete(void* pointer, UInt64 size);

    /// <summary>
    /// Frees the 16-byte record only when _Dealloc is true. With false, the call releases nothing,
    /// which lets the object's storage stay owned by someone else.
    /// </summary>
    internal unsafe static void FreeSmallBlock(NativeStandard.NativeRecord40* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)16);
        }
    }

    /// <summary>
    /// Same pattern as FreeSmallBlock, but the size handed to delete is 32 bytes, matching this
    /// record's layout.
    /// </summary>
    internal unsafe static void FreeMediumBlock(NativeStandard.NativeMediumBlockA* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)32);
        }
    }

    /// <summary>
    /// Empty body, so calling it releases nothing; whoever owns the memory holding the struct must
    /// free that memory separately.
    /// </summary>
    internal unsafe static void DisposeEffectData(garlanix.hidppio.feature_8071.effect_data* self)
    {
    }

    /// <summary>
    /// Reinterprets the entry as its node base and lets TidyQueueNode do all the teardown. This
    /// relies on the base part sitting at offset zero of the entry.
    /// </summary>
    internal unsafe static void DestroyQueueEntry(NativeStandard.QueueEntry* self)
    {
        TidyQueueNode((NativeStandard.QueueNodeBase*)self);
    }

    internal unsafe static void DestroyQueueHeader(NativeStandard.QueueHeader* self)
    {
        TidyQueueHeader((NativeStandard.QueueHeaderBase*)self);
    }

    internal unsafe static void DisposeNvConfig(garlanix.hidppio.feature_8071.nv_config* self)
    {
    }

    internal unsafe static void DisposeLedBinInfo(garlanix.hidppio.feature_8071.led_bin_info* self)
    {
    }

    internal unsafe static void DisposeSwControlConfig(garlanix.hidppio.feature_8071.sw_control_config* self)
    {
    }

    internal unsafe static void DisposeRgbPowerModeConfig(garlanix.hidppio.feature_8071.rgb_power_mode_config* self)
    {
    }

    internal unsafe static void DisposeRgbPowerMode(garlanix.hidppio.feature_8071.rgb_power_mode* self)
    {
    }

    /// <summary>
    /// Base-typed counterpart of DestroyQueueHeader; both end in the same TidyQueueHeader call.
    /// </summary>
    internal unsafe static void DestroyQueueHeaderBase(NativeStandard.QueueHeaderBase* self)
    {
        TidyQueueHeader(self);
    }

    internal unsafe static void DestroyQueueNodeBase(NativeStandard.QueueNodeBase* self)
    {
        TidyQueueNode(self);
    }

    /// <summary>
    /// Like the queue shims: the entry pointer is reused as a ListNode pointer, so the node layout
    /// must begin the entry.
    /// </summary>
    internal unsafe static void DestroyListEntry(NativeStandard.ListEntry* self)
    {
        TidyListNode((NativeStandard.ListNode*)self);
    }

    internal unsafe static void DestroyListNode(NativeStandard.ListNode* self)
    {
        TidyListNode(self);
    }

    internal unsafe static void DisposeSetpointTable(NativeStandard.SetpointTable* self)
    {
    }

    internal unsafe static void DisposeSetpointList(NativeStandard.SetpointList* self)
    {
    }

    internal unsafe static void DisposeSetpointMap(NativeStandard.SetpointMap* self)
    {
    }

    internal unsafe static void DisposeSetpointSet(NativeStandard.SetpointSet* self)
    {
    }

    internal unsafe static void DisposeSetpointQueue(NativeStandard.SetpointQueue* self)
    {
    }

    internal unsafe static void FreeSmallBlock(NativeStandard.NativeRecord27* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)16);
        }
    }

    internal unsafe static void FreeMediumBlock(NativeStandard.NativeMediumBlockB* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)32);
        }
    }

    internal unsafe static void FreeMediumBlock(NativeStandard.NativeMediumBlockC* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)32);
        }
    }

    /// <summary>
    /// Paired with placement new, so it deliberately frees nothing: the storage at place was not
    /// obtained by that new call.
    /// </summary>
    internal unsafe static void delete(void* pointer, void* place, h.__clr_placement_new_t tag)
    {
    }

    internal unsafe static void DisposeRgb8Data(garlanix.hidppio.feature_8081.rgb8_data* self)
    {
    }

    internal unsafe static void DisposeRgbDeltaData(garlanix.hidppio.feature_8081.rgb_delta_data* self)
    {
    }

    internal unsafe static void DisposeZoneSetpoint(garlanix.hidppio.feature_8081.zone_setpoint* self)
    {
    }

    internal unsafe static void DisposeRangeSetpoint(garlanix.hidppio.feature_8081.range_setpoint* self)
    {
    }

    /// <summary>
    /// Passes the same address both as the node range and as its allocator, so ReleaseTreeStorage
    /// reads both roles from this one object.
    /// </summary>
    internal unsafe static void DestroyTreeNode(NativeStandard.TreeNode* self)
    {
        ReleaseTreeStorage((NativeStandard.TreeNodeRange*)self, (NativeStandard.TreeAllocator*)self);
    }

    internal unsafe static void DestroyTreeRoot(NativeStandard.TreeRoot* self)
    {
        TidyTreeRoot(self);
    }

    internal unsafe static void DestroyTreeHead(NativeStandard.NativeTreeHead* self)
    {
        TidyTreeHead(self);
    }

    internal unsafe static void DestroyTreeLeaf(NativeStandard.NativeTreeLeaf* self)
    {
        TidyTreeLeaf(self);
    }

    internal unsafe static void DestroyTreeSentinel(NativeStandard.NativeTreeSentinel* self)
    {
        TidyTreeSentinel(self);
    }

    /// <summary>
    /// Overwrites the first 8 bytes of the link with whatever AllocateTreeHead returns, using the
    /// link itself as the allocator. Any value stored there before is replaced without being
    /// released here.
    /// </summary>
    internal unsafe static void ResetTreeLink(NativeStandard.TreeLink* self)
    {
        *((Int64*)self) = AllocateTreeHead((NativeStandard.TreeAllocator*)self);
    }

    internal unsafe static void DestroyMapEntry(NativeStandard.MapEntry* self)
    {
        TidyMapNode((NativeStandard.MapNode*)self);
    }

    internal unsafe static void DestroyMapNode(NativeStandard.MapNode* self)
    {
        TidyMapNode(self);
    }

    /// <summary>
    /// Treats the first 8 bytes as the head pointer. A zero head means nothing was ever allocated,
    /// so the tidy call is skipped.
    /// </summary>
    internal unsafe static void ReleaseMapHeadBuffer(NativeStandard.MapHeadBuffer* self)
    {
        UInt64 head = (UInt64)(*((Int64*)self));
        if (head != 0ul)
        {
            TidyTreeRoot(head);
        }
    }

    /// <summary>
    /// Allocates raw storage for _Count 56-byte tree nodes without constructing them. The cap
    /// 329406144173384850 is UInt64.MaxValue / 56 rounded down, the largest count whose byte size
    /// still fits in 64 bits.
    /// </summary>
    internal unsafe static NativeStandard.TreeNodeStorage* AllocateTreeNodes(NativeStandard.TreeAllocator* self, UInt64 _Count)
    {
        // Counts above the cap are routed to ThrowLengthError before any multiplication is done.
        if (_Count > 329406144173384850ul)
        {
            ThrowLengthError();
        }

        UInt64 size = _Count * (UInt64)56;
        void* memory;
        // Sizes of 4096 bytes or more go to AllocateLargeBlock, and smaller ones go to @new. For
        // example, 100 nodes come to 5600 bytes and take the large path, while 10 nodes come to
        // 560 bytes and take @new.
        if (size >= 4096)
        {
            memory = AllocateLargeBlock(size);
        }
        else
        {
            if (size != 0ul)
            {
                memory = @new(size);
            }
            else
            {
                // A zero count yields a null pointer instead of a zero-byte allocation, so callers
                // must accept null for empty storage.
                memory = null;
            }
        }

        return (NativeStandard.TreeNodeStorage*)memory;
    }

    /// <summary>
    /// Forwards to TidyMapHeader through a NativeRecord47 view of the same address.
    /// </summary>
    internal unsafe static void DestroyMapHeader(NativeStandard.MapHeader* self)
    {
        TidyMapHeader((NativeStandard.NativeRecord47*)self);
    }

    /// <summary>
    /// Same allocation scheme as AllocateTreeNodes with 32-byte elements. Here the cap
    /// 576460752303423487 is UInt64.MaxValue / 32, so for example 200 elements (6400 bytes) use
    /// AllocateLargeBlock.
    /// </summary>
    internal unsafe static garlanix.hidppio.feature_8081.range_setpoint* AllocateRangeSetpoints(NativeStandard.RangeSetpointAllocator* self, UInt64 _Count)
    {
        if (_Count > 576460752303423487ul)
        {
            ThrowLengthError();
        }

        UInt64 size = _Count * (UInt64)32;
        void* memory;
        if (size >= 4096)
        {
            memory = AllocateLargeBlock(size);
        }
        else
        {
            if (size != 0ul)
            {
                memory = @new(size);
            }
            else
            {
                memory = null;
            }
        }

        return (garlanix.hidppio.feature_8081.range_setpoint*)memory;
    }

    /// <summary>
    /// Same scheme with 16-byte elements; 1152921504606846975 is UInt64.MaxValue / 16. For example,
    /// 256 elements make exactly 4096 bytes and already take the large path, because the test is
    /// &gt;=.
    /// </summary>
    internal unsafe static garlanix.hidppio.feature_8081.rgb_delta_data* AllocateRgbDeltaData(NativeStandard.RgbDeltaDataAllocator* self, UInt64 _Count)
    {
        if (_Count > 1152921504606846975ul)
        {
            ThrowLengthError();
        }

        UInt64 size = _Count * (UInt64)16;
        void* memory;
        if (size >= 4096)
        {
            memory = AllocateLargeBlock(size);
        }
        else
        {
            if (size != 0ul)
            {
                memory = @new(size);
            }
            else
            {
                memory = null;
            }
        }

        return (garlanix.hidppio.feature_8081.rgb_delta_data*)memory;
    }

    /// <summary>
    /// Identical to AllocateRgbDeltaData apart from the returned element type; both use 16-byte
    /// elements with the same cap.
    /// </summary>
    internal unsafe static garlanix.hidppio.feature_8081.rgb8_data* AllocateRgb8Data(NativeStandard.Rgb8DataAllocator* self, UInt64 _Count)
    {
        if (_Count > 1152921504606846975ul)
        {
            ThrowLengthError();
        }

        UInt64 size = _Count * (UInt64)16;
        void* memory;
        if (size >= 4096)
        {
            memory = AllocateLargeBlock(size);
        }
        else
        {
            if (size != 0ul)
            {
                memory = @new(size);
            }
            else
            {
                memory = null;
            }
        }

        return (garlanix.hidppio.feature_8081.rgb8_data*)memory;
    }

    /// <summary>
    /// Same 32-byte scheme and cap as AllocateRangeSetpoints.
    /// </summary>
    internal unsafe static garlanix.hidppio.feature_8081.zone_setpoint* AllocateZoneSetpoints(NativeStandard.ZoneSetpointAllocator* self, UInt64 _Count)
    {
        if (_Count > 576460752303423487ul)
        {
            ThrowLengthError();
        }

        UInt64 size = _Count * (UInt64)32;
        void* memory;
        if (size >= 4096)
        {
            memory = AllocateLargeBlock(size);
        }
        else
        {
            if (size != 0ul)
            {
                memory = @new(size);
            }
            else
            {
                memory = null;
            }
        }

        return (garlanix.hidppio.feature_8081.zone_setpoint*)memory;
    }

    internal unsafe static void FreeSmallBlock(NativeStandard.NativeRecord362* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)16);
        }
    }

    /// <summary>
    /// Entry and node destructors for the registry both end in TidyRegistryNode, the entry being
    /// viewed as its node base.
    /// </summary>
    internal unsafe static void DestroyRegistryEntry(NativeStandard.RegistryEntry* self)
    {
        TidyRegistryNode((NativeStandard.RegistryNode*)self);
    }

    internal unsafe static void DestroyRegistryNode(NativeStandard.RegistryNode* self)
    {
        TidyRegistryNode(self);
    }

    internal unsafe static void FreeSmallBlock(NativeStandard.NativeRecord42* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)16);
        }
    }

    /// <summary>
    /// Zero-extends the byte, so the result always lies between 0 and 255.
    /// </summary>
    internal static Int32 ByteToInt(Byte value)
    {
        return Convert.ToInt32(value);
    }

    /// <summary>
    /// A handle table is torn down as a NodeRecordBase, and a handle slot as a NodeRecord, through
    /// pointer reinterpretation.
    /// </summary>
    internal unsafe static void DestroyHandleTable(NativeStandard.HandleTable* self)
    {
        TidyNodeRecordBase((NativeStandard.NodeRecordBase*)self);
    }

    internal unsafe static void DestroyHandleSlot(NativeStandard.HandleSlot* self)
    {
        TidyNodeRecord((NativeStandard.NodeRecord*)self);
    }

    internal unsafe static void DisposeProfileDirectoryEntry(garlanix.hidppio.feature_8100.onboard_profile_directory_entry* self)
    {
    }

    internal unsafe static void DisposeOnboardMacro(garlanix.hidppio.feature_8100.onboard_macro* self)
    {
    }

    /// <summary>
    /// Casts between two enum types that share a name but live in different namespaces. The numeric
    /// value passes through unchanged, so both enums must keep the same member values.
    /// </summary>
    internal static garlanix.hidppio.Feature8100.ONBOARD_MODE NormalizeOnboardMode(garlanix.hidppio.feature_8100.ONBOARD_MODE onboard_mode)
    {
        return (global::garlanix.hidppio.Feature8100.ONBOARD_MODE)onboard_mode;
    }

    internal unsafe static void DestroyNodeList(NativeStandard.NativeProfileDirectory* self)
    {
        TidyNodeList(self);
    }

    internal unsafe static void DestroyNodeArray(NativeStandard.NativeRecord103* self)
    {
        TidyNodeArray(self);
    }

    internal unsafe static void DestroyNodeRecord(NativeStandard.NodeRecord* self)
    {
        TidyNodeRecord(self);
    }

    internal unsafe static void DestroyNodeRecordBase(NativeStandard.NodeRecordBase* self)
    {
        TidyNodeRecordBase(self);
    }

    internal unsafe static void DestroyIndexTable(NativeStandard.IndexTable* self)
    {
        TidyIndexTable((NativeStandard.IndexTableBase*)self);
    }

    internal unsafe static void DestroyIndexTableBase(NativeStandard.IndexTableBase* self)
    {
        TidyIndexTable(self);
    }

    /// <summary>
    /// Same null-head guard as ReleaseMapHeadBuffer, here ending in TidyNodeArray when the first 8
    /// bytes are non-zero.
    /// </summary>
    internal unsafe static void ReleaseIndexTableBuffer(NativeStandard.IndexTableBuffer* self)
    {
        UInt64 head = (UInt64)(*((Int64*)self));
        if (head != 0ul)
        {
            TidyNodeArray(head);
        }
    }

    /// <summary>
    /// Reads the head pointer from the first 8 bytes and tidies the node list only when it is
    /// non-zero.
    /// </summary>
    internal unsafe static void ReleaseNodeListBuffer(NativeStandard.NodeListBuffer* self)
    {
        UInt64 head = (UInt64)(*((Int64*)self));
        if (head != 0ul)
        {
            TidyNodeList(head);
        }
    }

    /// <summary>
    /// Allocates 16-byte node records with the usual rule: a count cap of UInt64.MaxValue / 16, a
    /// large-block path from 4096 bytes up, and null for zero.
    /// </summary>
    internal unsafe static NativeStandard.NativeRecord08* AllocateNodeRecords(NativeStandard.NodeRecordAllocator* self, UInt64 _Count)
    {
        if (_Count > 1152921504606846975ul)
        {
            ThrowLengthError();
        }

        UInt64 size = _Count * (UInt64)16;
        void* memory;
        if (size >= 4096)
        {
            memory = AllocateLargeBlock(size);
        }
        else
        {
            if (size != 0ul)
            {
                memory = @new(size);
            }
            else
            {
                memory = null;
            }
        }

        return (NativeStandard.NativeRecord08*)memory;
    }

    internal unsafe static NativeStandard.NativeRecord87* AllocateIndexRecords(NativeStandard.IndexRecordAllocator* self, UInt64 _Count)
    {
        if (_Count > 3074457345618258602ul)
        {
            ThrowLengthError();
        }

        UInt64 size = _Count * (UInt64)6;
        void* memory;
        if (size >= 4096)
        {
            memory = AllocateLargeBlock(size);
        }
        else
        {
            if (size != 0ul)
            {
                memory = @new(size);
            }
            else
            {
                memory = null;
            }
        }

        return (NativeStandard.NativeRecord87*)memory;
    }

    /// <summary>
    /// Wraps the native closure pointer in a LambdaDelegateAdapter and binds its Invoke method.
    /// Each call of the returned Func runs Invoke on that adapter, so the closure must stay valid
    /// for as long as the delegate can be called.
    /// </summary>
    internal unsafe static global::System.Func<Int32> CreateLambdaFunc(garlanix.hidppio.Native.Lambda2.LambdaClosure* lambda)
    {
        return new global::System.Func<Int32>(new global::garlanix.hidppio.@internal.LambdaDelegateAdapter(lambda).Invoke);
    }

    internal unsafe static void DisposeDataRecord(NativeStandard.DataRecord* self)
    {
    }

    internal unsafe static void FreeSmallBlock(NativeStandard.NativeRecord352* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)16);
        }
    }

    internal unsafe static void FreeMediumBlock(NativeStandard.NativeMediumBlockD* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)32);
        }
    }

    internal unsafe static void FreeMediumBlock(NativeStandard.NativeMediumBlockE* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)32);
        }
    }

    internal unsafe static void DisposeColor(garlanix.hidppio.feature_8100.color* self)
    {
    }

    internal unsafe static void DestroyPixelList(NativeStandard.PixelList* self)
    {
        TidyPixelList(self);
    }

    /// <summary>
    /// Null-guarded release for pixel list storage: the first 8 bytes are the head, and zero skips
    /// TidyPixelList.
    /// </summary>
    internal unsafe static void ReleasePixelListBuffer(NativeStandard.PixelListBuffer* self)
    {
        UInt64 head = (UInt64)(*((Int64*)self));
        if (head != 0ul)
        {
            TidyPixelList(head);
        }
    }

    internal unsafe static garlanix.hidppio.feature_8100.onboard_macro* AllocateOnboardMacros(NativeStandard.OnboardMacroAllocator* self, UInt64 _Count)
    {
        if (_Count > 768614336404564650ul)
        {
            ThrowLengthError();
        }

        UInt64 size = _Count * (UInt64)24;
        void* memory;
        if (size >= 4096)
        {
            memory = AllocateLargeBlock(size);
        }
        else
        {
            if (size != 0ul)
            {
                memory = @new(size);
            }
            else
            {
                memory = null;
            }
        }

        return (garlanix.hidppio.feature_8100.onboard_macro*)memory;
    }

    /// <summary>
    /// Timer and callback destructors follow the shim pattern: each reinterprets self as the base
    /// layout and calls the matching tidy routine.
    /// </summary>
    internal unsafe static void DestroyTimerQueue(NativeStandard.TimerQueue* self)
    {
        TidyTimerNode((NativeStandard.TimerNode*)self);
    }

    internal unsafe static void DestroyTimerNode(NativeStandard.TimerNode* self)
    {
        TidyTimerNode(self);
    }

    internal unsafe static void DestroyTimerGroup(NativeStandard.TimerGroup* self)
    {
        TidyTimerGroup((NativeStandard.TimerGroupBase*)self);
    }

    internal unsafe static void DestroyTimerGroupBase(NativeStandard.TimerGroupBase* self)
    {
        TidyTimerGroup(self);
    }

    internal unsafe static void FreeSmallBlock(NativeStandard.NativeRecord342* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)16);
        }
    }

    internal unsafe static void FreeMediumBlock(NativeStandard.NativeMediumBlockF* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)32);
        }
    }

    internal unsafe static void DestroyCallbackList(NativeStandard.CallbackList* self)
    {
        TidyCallbackNode((NativeStandard.CallbackNode*)self);
    }

    internal unsafe static void DestroyCallbackTable(NativeStandard.CallbackTable* self)
    {
        TidyCallbackEntry((NativeStandard.CallbackEntry*)self);
    }

    /// <summary>
    /// Same conversion as ByteToInt: a byte always fits in Int32, so nothing here can overflow.
    /// </summary>
    internal static Int32 ByteToIntChecked(Byte value)
    {
        return Convert.ToInt32(value);
    }

    internal unsafe static void DestroyCallbackEntry(NativeStandard.CallbackEntry* self)
    {
        TidyCallbackEntry(self);
    }

    internal unsafe static void DestroyCallbackNode(NativeStandard.CallbackNode* self)
    {
        TidyCallbackNode(self);
    }

    internal unsafe static void FreeMediumBlock(NativeStandard.NativeMediumBlockG* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)32);
        }
    }

    internal unsafe static void FreeMediumBlock(NativeStandard.NativeMediumBlockH* self, [MarshalAs(UnmanagedType.U1)] Boolean _Dealloc)
    {
        if (_Dealloc)
        {
            Module1.delete((void*)self, (UInt64)32);
        }
    }

    /// <summary>
    /// Carries both the original load failure and the exception raised while cleaning up after it,
    /// so neither is lost.
    /// </summary>
    internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException)
    {
        throw new c.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadError(String errorMessage)
    {
        throw new c.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadErrorWithInner(String errorMessage, Exception innerException)
    {
        throw new c.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds the handler to ModuleUninitializer, which is what calls it later during unload.
    /// </summary>
    internal static void RegisterUnloadHandler(EventHandler handler)
    {
        c.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean __scrt_is_safe_for_managed_code()
    {
        // The reason value comes from a static field, not a parameter. Values 0 and 1 report
        // false, and every other value reports true.
        Int32 reason = (Int32)__scrt_native_dllmain_reason;
        switch (reason)
        {
            default:
                return true;
            case 0:
            case 1:
                return false;
        }
    }

    [System.Security.SecuritySafeCritical]
    internal unsafe static Int32 KeepManagedAlive(void* cookie)
    {
        // Keeps a boxed Int32.MaxValue reachable up to this point and returns 0 whatever cookie is
        // passed.
        GC.KeepAlive(Int32.MaxValue);

        return 0;
    }

    [System.Security.SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean IsCleanupPending()
    {
        // True in two cases: an app-domain startup exists but has not finished, or a
        // default-domain startup exists, has not finished, and native startup is still
        // uninitialized.
        return (HasAppDomainStartup() && !AppDomainStarted) || (HasDefaultDomainStartup() && !DefaultDomainStarted && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean IsStartupComplete()
    {
        return(StartupComplete);
    }

    /// <summary>
    /// Zeroing ProcessStatus makes OnUnloadEvent skip all of its work until the field is set again.
    /// </summary>
    internal static void ResetUnloadRegistered()
    {
        ProcessStatus = 0;
    }

    /// <summary>
    /// Clearing ExitCodeFlag re-arms the one-shot Interlocked.Exchange check in OnUnloadEvent.
    /// </summary>
    internal static void ResetShutdownStarted()
    {
        ExitCodeFlag = 0;
    }

    internal static void ResetInitialized()
    {
        Initialized = false;
    }

    /// <summary>
    /// This and the next three reset one progress field each to the zero value of Progress.
    /// </summary>
    internal static void ResetStartupProgress()
    {
        ActiveProgress = (c.Progress)0;
    }

    internal static void ResetManagedExitProgress()
    {
        ManagedExitProgress = (c.Progress)0;
    }

    internal static void ResetThreadProgress()
    {
        PendingProgress = (c.Progress)0;
    }

    internal static void ResetNativeExitProgress()
    {
        NativeExitProgress = (c.Progress)0;
    }

    [System.Security.SecuritySafeCritical]
    internal unsafe static void FailDefaultAppDomainInit(c.LanguageSupport* support)
    {
        // Stages this text before the step it describes. If InitializeDefaultAppDomain throws
        // under LoadModuleSafely, the catch there reads whatever text the handle holds and reports
        // it.
        WriteHandleMessage((Blob8*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultAppDomain();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void FailUnloadEventRegistration(c.LanguageSupport* support)
    {
        // Stages the registration error text first, then registers OnUnloadEvent with the module
        // uninitializer.
        WriteHandleMessage((Blob8*)support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(new EventHandler(OnUnloadEvent));
    }

    [System.Security.SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    [System.Security.SecurityCritical]
    internal unsafe static Int32 RunExitCleanup(void* cookie)
    {
        // Order matters: the exit callbacks run first, then the app-domain flag is cleared. Native
        // teardown (_cexit) runs only if the native runtime was started, after which the startup
        // state and flag are returned to their unstarted values. The default-domain flag is
        // cleared last, and the result is always 0.
        _exit_callback();
        AppDomainStarted = false;
        if (NativeRuntimeStarted)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            NativeRuntimeStarted = false;
        }
        DefaultDomainStarted = false;
        return 0;
    }

    [System.Security.SecurityCritical]
    [PrePrepareMethod]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void OnUnloadEvent(Object sender, EventArgs e)
    {
        // Runs only when ProcessStatus is non-zero, and only for the first caller to swap
        // ExitCodeFlag from 0 to 1. Repeated or concurrent unload events therefore do the work at
        // most once until the flag is reset.
        if (ProcessStatus != 0 && System.Threading.Interlocked.Exchange(ref ExitCodeFlag, 1) == 0)
        {
            // The decrement result is captured before the exit callback runs. For example, with
            // two loaded modules the first unload sees 1 and skips RunDomainCleanup, and the
            // second sees 0 and runs it.
            Boolean lastModule = System.Threading.Interlocked.Decrement(ref ActiveModuleCount) == 0;
            RunAppExitCallback();
            if (lastModule)
            {
                RunDomainCleanup();
            }
        }
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal unsafe static void HandleLoadFailureCleanup(c.LanguageSupport* support, Exception innerException)
    {
        // Undoes the module count taken by LoadModuleSafely, using the same last-module rule as
        // OnUnloadEvent but without the ProcessStatus and ExitCodeFlag guard.
        try
        {
            Boolean lastModule = System.Threading.Interlocked.Decrement(ref ActiveModuleCount) == 0;
            RunAppExitCallback();
            if (lastModule)
            {
                RunDomainCleanup();
            }
        }
        catch(Exception exception) when (!(exception is System.Runtime.CompilerServices.RuntimeWrappedException))
        {
            // A failure during cleanup is rethrown as a nested-load exception holding both the
            // original and the new exception.
            ThrowNestedLoadFailure(innerException, exception);
        }
        catch(Exception)
        {
            // Non-Exception throws, which surface as RuntimeWrappedException, leave no usable
            // nested exception, so null is passed in its place.
            ThrowNestedLoadFailure(innerException, null);
        }
    }

    [System.Security.SecurityCritical]
    internal unsafe static c.LanguageSupport* AllocateHandleCookie(c.LanguageSupport* support)
    {
        // Creates the GCHandle that will later carry the load error message, and returns the same
        // pointer it was given.
        AllocateHandleMessage((Blob8*)support);
        return support;
    }

    [System.Security.SecurityCritical]
    internal unsafe static void FreeHandleCookie(c.LanguageSupport* support)
    {
        FreeHandleMessage((Blob8*)support);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    internal unsafe static void LoadModuleSafely(c.LanguageSupport* support)
    {
        // The counted flag records whether ActiveModuleCount was incremented, so the failure path
        // undoes only an increment that actually happened.
        Boolean counted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            WriteHandleMessage((Blob8*)support, "The C++ module failed to load.\n");
            // The increment and the flag are set inside the finally of an empty try within a
            // constrained region. That way a thread abort cannot land between bumping the count
            // and recording that it was bumped.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref ActiveModuleCount);
                counted = true;
            }
            // Runs the real initialization. Any step inside it can overwrite the staged message so
            // a failure names the step that failed.
            InitializeLanguageSupport(support);
        }
        catch(Exception exception) when (!(exception is System.Runtime.CompilerServices.RuntimeWrappedException))
        {
            // When cleanup itself throws, ThrowNestedLoadFailure escapes first and the
            // ModuleLoadException below is not reached.
            if (counted)
            {
                HandleLoadFailureCleanup(support, exception);
            }
            // The message is read back from the GCHandle at this point, so it reflects the last
            // text written before the failure.
            ThrowModuleLoadErrorWithInner(ReadHandleMessage((Blob8*)support), exception);
        }
        catch(Exception)
        {
            if (counted)
            {
                HandleLoadFailureCleanup(support, null);
            }
            ThrowModuleLoadErrorWithInner(ReadHandleMessage((Blob8*)support), (Exception)null);
        }
    }

    [System.Security.SecuritySafeCritical]
    internal unsafe static String ReadHandleMessage(Blob8* blob)
    {
        // The first 8 bytes of the blob hold the IntPtr form of a GCHandle. The target is cast to
        // String, which fails if the handle holds any other type.
        IntPtr pointer = new IntPtr(*((Int64*)blob));
        GCHandle handle = (GCHandle)pointer;
        return (String)handle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static Blob8* WriteHandleMessage(Blob8* blob, String message)
    {
        // Replaces the handle's target without allocating a new handle. The slot must already hold
        // a live handle from AllocateHandleMessage.
        IntPtr pointer = new IntPtr(*((Int64*)blob));
        GCHandle handle = (GCHandle)pointer;
        handle.Target = message;
        return blob;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static void FreeHandleMessage(Blob8* blob)
    {
        IntPtr pointer = new IntPtr(*((Int64*)blob));
        GCHandle handle = (GCHandle)pointer;
        // After Free, the slot is zeroed so the released handle value does not stay in the blob.
        handle.Free();
        *((Int64*)blob) = 0;
    }

    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static Blob8* AllocateHandleMessage(Blob8* blob)
    {
        // Allocates a normal handle with a null target. Its IntPtr is stored in the blob's first 8
        // bytes, and WriteHandleMessage fills it in later.
        IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
        *((Int64*)blob) = (Int64)pointer.ToPointer();
        return blob;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static ValueType GetThreadLocalValue()
    {
        // ExitContext holds the IntPtr form of a GCHandle. When it is set, the handle is rebuilt
        // and returned boxed as a ValueType; when it is null, null is returned.
        if (ExitContext != null)
        {
            IntPtr pointer = new IntPtr(ExitContext);
            return (ValueType)GCHandle.FromIntPtr(pointer);
        }
        else
        {
            return null;
        }
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void SetThreadLocalValue(Object value)
    {
        // Clears ExitContext before handing the new value to StoreThreadLocalValue.
        ExitContext = null;
        StoreThreadLocalValue(value);
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean HasThreadLocalValue()
    {
        return GetThreadLocalObject() != null;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void EnterLockScope()
    {
        // Nesting counter: the first entry creates a fresh lock object and zeroes ExitFlags, and
        // every entry then adds one. Two nested entries leave ExitFlags at 2.
        if (!HasThreadLocalValue())
        {
            SetThreadLocalValue(new Object());
            ExitFlags = 0;
        }
        ExitFlags += 1;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ExitLockScope()
    {
        // Each exit must match an earlier EnterLockScope. When the count drops back to 0, the lock
        // object is cleared and the next EnterLockScope creates a new one.
        ExitFlags -= 1;
        if (ExitFlags == 0)
        {
            ClearThreadLocalValue();
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void EnterMonitorLock()
    {
        // Monitor.Enter throws ArgumentNullException for a null object, so callers should check
        // HasThreadLocalValue first, as TryEnterMonitor does.
        System.Threading.Monitor.Enter(GetThreadLocalObject());
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ExitMonitorLock()
    {
        System.Threading.Monitor.Exit(GetThreadLocalObject());
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean TryEnterMonitor()
    {
        // Returns false and takes no lock when no lock object exists; true means the monitor was
        // entered and must later be exited.
        Boolean entered = false;
        if (HasThreadLocalValue())
        {
            EnterMonitorLock();
            entered = true;
        }
        return entered;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean TryExitMonitor()
    {
        // Mirror of TryEnterMonitor: exits the monitor only when a lock object exists and reports
        // whether it did.
        Boolean exited = false;
        if (HasThreadLocalValue())
        {
            ExitMonitorLock();
            exited = true;
        }
        return exited;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean EnsureThreadState()
    {
        // Joins the lock scope, which creates the lock object if needed, then confirms that the
        // object is present.
        EnterLockScope();
        return HasThreadLocalValue();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void LeaveThreadState()
    {
        ExitLockScope();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static Int32 _initatexit_m()
    {
        Boolean expected = true;
        Int32 result = 0;
        // Builds the module exit list only when thread state is available, and returns 1 in that
        // case and 0 otherwise.
        if (EnsureThreadState() == expected)
        {
            // The 256-byte block holds 32 entries of 8 bytes each, which is the capacity recorded
            // in ModuleExitListSize.
            IntPtr block = Marshal.AllocHGlobal((Int32)256);
            ModuleExitListBegin = (delegate*<void>*)EncodePointer(block.ToPointer());
            // Begin and end both hold the same encoded pointer, which marks the list as empty.
            ModuleExitListEnd = ModuleExitListBegin;
            ModuleExitListSize = (UInt64)32;
            result = 1;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal unsafe static Int32 _initatexit_app_domain()
    {
        Boolean expected = true;
        // Same setup as _initatexit_m for the app-domain exit list, but the result is 1 even when
        // thread state is unavailable and no list is built.
        if (EnsureThreadState() == expected)
        {
            IntPtr block = Marshal.AllocHGlobal((Int32)256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = (UInt64)32;
        }
        return (Int32)1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        // Uses the module that defines ThisModule, so the tokens resolved below must come from
        // that module's metadata.
        return typeof(c.ThisModule).Module.ModuleHandle;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        IntPtr functionPointer;
        RuntimeMethodHandle methodHandle;
        ModuleHandle moduleHandle = GetThisModuleHandle();
        // The incoming pointer value is treated as a metadata method token and narrowed to Int32.
        // GetFunctionPointer then returns the method's callable entry address in this module.
        methodHandle = moduleHandle.ResolveMethodHandle((Int32)(nint)methodToken);
        functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
    #endregion
}
