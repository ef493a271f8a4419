/*
 * Protocol Buffers contract types for the tombstone that Android produces for a native crash,
 * deserialized with protobuf-net from the ApplicationExitInfo trace stream. Tombstone is the root:
 * process identity, the signal, causes, a map of threads with registers, backtraces and memory
 * dumps, memory mappings, log buffers and open file descriptors. Each ProtoMember number is the
 * wire field tag, so tags must not be renumbered, while declaration order carries no meaning.
 * Every class implements IExtensible, so fields with tags this contract does not declare are kept
 * in extension data instead of being dropped.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZALVETIA.Android.Common.Analytics.NativeCrashHandler
{
	[ProtoContract()]
	public class Tombstone : IExtensible
	{
		/// <summary>
		/// Storage for unknown fields met while deserializing; created only when createIfMissing is
		/// true.
		/// </summary>
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[ProtoMember(1)]
		public Architecture arch { get; set; }

		[ProtoMember(2)]
		[DefaultValue("")]
		public string build_fingerprint { get; set; } = "";

		[ProtoMember(3)]
		[DefaultValue("")]
		public string revision { get; set; } = "";

		[ProtoMember(4)]
		[DefaultValue("")]
		public string timestamp { get; set; } = "";

		[ProtoMember(5)]
		public uint pid { get; set; }

		[ProtoMember(6)]
		public uint tid { get; set; }

		[ProtoMember(7)]
		public uint uid { get; set; }

		/// <summary>
		/// Tag 20 sits among the low tags here; protobuf matches fields by tag, so it still decodes
		/// correctly.
		/// </summary>
		[ProtoMember(20)]
		public uint process_uptime { get; set; }

		[ProtoMember(8)]
		[DefaultValue("")]
		public string selinux_label { get; set; } = "";

		[ProtoMember(9)]
		public List<string> command_line { get; } = new List<string>();

		[ProtoMember(10)]
		public Signal signal_info { get; set; }

		[ProtoMember(14)]
		[DefaultValue("")]
		public string abort_message { get; set; } = "";

		[ProtoMember(15)]
		public List<Cause> causes { get; } = new List<Cause>();

		[ProtoMember(16), ProtoMap()]
		public Dictionary<uint, Thread> threads { get; } = new Dictionary<uint, Thread>();

		[ProtoMember(17)]
		public List<MemoryMapping> memory_mappings { get; } = new List<MemoryMapping>();

		[ProtoMember(18)]
		public List<LogBuffer> log_buffers { get; } = new List<LogBuffer>();

		[ProtoMember(19)]
		public List<FD> open_fds { get; } = new List<FD>();
	}

	[ProtoContract()]
	public class Signal : IExtensible
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Scalar fields absent from the stream keep their zero default.
		/// </summary>
		[ProtoMember(1)]
		public int number { get; set; }

		[ProtoMember(2)]
		[DefaultValue("")]
		public string name { get; set; } = "";

		[ProtoMember(4)]
		[DefaultValue("")]
		public string code_name { get; set; } = "";

		/// <summary>
		/// Tag 3 is declared after tag 4 without effect on decoding.
		/// </summary>
		[ProtoMember(3)]
		public int code { get; set; }

		[ProtoMember(5)]
		public bool has_sender { get; set; }

		[ProtoMember(6)]
		public int sender_uid { get; set; }

		[ProtoMember(7)]
		public int sender_pid { get; set; }

		/// <summary>
		/// The flag tells whether fault_address holds a real value, since zero alone cannot say so.
		/// </summary>
		[ProtoMember(8)]
		public bool has_fault_address { get; set; }

		[ProtoMember(9)]
		public ulong fault_address { get; set; }

		/// <summary>
		/// Bytes around the fault address; null when the tombstone has none.
		/// </summary>
		[ProtoMember(10)]
		public MemoryDump fault_adjacent_metadata { get; set; }
	}

	/// <summary>
	/// A heap object involved in a memory error, with the threads and stacks that allocated and
	/// freed it.
	/// </summary>
	[ProtoContract()]
	public class HeapObject : IExtensible
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[ProtoMember(1)]
		public ulong address { get; set; }

		[ProtoMember(2)]
		public ulong size { get; set; }

		[ProtoMember(3)]
		public ulong allocation_tid { get; set; }

		[ProtoMember(5)]
		public ulong deallocation_tid { get; set; }

		/// <summary>
		/// Allocation and deallocation stacks are read as separate lists of frames.
		/// </summary>
		[ProtoMember(4)]
		public List<BacktraceFrame> allocation_backtrace { get; } = new List<BacktraceFrame>();

		[ProtoMember(6)]
		public List<BacktraceFrame> deallocation_backtrace { get; } = new List<BacktraceFrame>();
	}

	/// <summary>
	/// Which allocator tool reported a memory fault, its kind and the heap object affected.
	/// </summary>
	[ProtoContract()]
	public class MemoryError : IExtensible
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[ProtoContract()]
		public enum Tool
		{
			GWP_ASAN = 0,

			SCUDO = 1,
		}

		[ProtoContract()]
		public enum Type
		{
			UNKNOWN = 0,

			USE_AFTER_FREE = 1,

			DOUBLE_FREE = 2,

			INVALID_FREE = 3,

			BUFFER_OVERFLOW = 4,

			BUFFER_UNDERFLOW = 5,
		}

		[ProtoMember(1)]
		public Tool tool { get; set; }

		[ProtoMember(2)]
		public Type type { get; set; }

		[ProtoMember(3)]
		public HeapObject heap { get; set; }
	}

	/// <summary>
	/// One candidate cause of the crash, as text, optionally with memory error details.
	/// </summary>
	[ProtoContract()]
	public class Cause : IExtensible
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[ProtoMember(1)]
		[DefaultValue("")]
		public string human_readable { get; set; } = "";

		[ProtoMember(2)]
		public MemoryError memory_error { get; set; }
	}

	/// <summary>
	/// One register of a thread, by name with its 64-bit value.
	/// </summary>
	[ProtoContract()]
	public class Register : IExtensible
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[ProtoMember(1)]
		[DefaultValue("")]
		public string name { get; set; } = "";

		[ProtoMember(2)]
		public ulong u64 { get; set; }
	}

	/// <summary>
	/// One thread of the crashed process, stored in Tombstone.threads keyed by its id.
	/// </summary>
	[ProtoContract()]
	public class Thread : IExtensible
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[ProtoMember(1)]
		public int id { get; set; }

		[ProtoMember(2)]
		[DefaultValue("")]
		public string name { get; set; } = "";

		[ProtoMember(3)]
		public List<Register> registers { get; } = new List<Register>();

		[ProtoMember(6)]
		public long tagged_addr_ctrl { get; set; }

		[ProtoMember(8)]
		public long pac_enabled_keys { get; set; }

		[ProtoMember(7)]
		public List<string> backtrace_note { get; } = new List<string>();

		[ProtoMember(9)]
		public List<string> unreadable_elf_files { get; } = new List<string>();

		/// <summary>
		/// Frames of the thread's stack, read in stream order.
		/// </summary>
		[ProtoMember(4)]
		public List<BacktraceFrame> current_backtrace { get; } = new List<BacktraceFrame>();

		[ProtoMember(5)]
		public List<MemoryDump> memory_dump { get; } = new List<MemoryDump>();
	}

	/// <summary>
	/// One stack frame: program counter, stack pointer and the function and file it maps to.
	/// </summary>
	[ProtoContract()]
	public class BacktraceFrame : IExtensible
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Program counter relative to the loaded file, next to the absolute value in pc.
		/// </summary>
		[ProtoMember(1)]
		public ulong rel_pc { get; set; }

		[ProtoMember(2)]
		public ulong pc { get; set; }

		[ProtoMember(3)]
		public ulong sp { get; set; }

		[ProtoMember(4)]
		[DefaultValue("")]
		public string function_name { get; set; } = "";

		[ProtoMember(5)]
		public ulong function_offset { get; set; }

		[ProtoMember(6)]
		[DefaultValue("")]
		public string file_name { get; set; } = "";

		[ProtoMember(7)]
		public ulong file_map_offset { get; set; }

		[ProtoMember(8)]
		[DefaultValue("")]
		public string build_id { get; set; } = "";
	}

	/// <summary>
	/// Memory tag bytes attached to a MemoryDump.
	/// </summary>
	[ProtoContract()]
	public class ArmMTEMetadata : IExtensible
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Null when the field is absent, since byte arrays get no default here.
		/// </summary>
		[ProtoMember(1)]
		public byte[] memory_tags { get; set; }
	}

	/// <summary>
	/// A block of raw memory starting at begin_address, optionally tied to a register and a
	/// mapping.
	/// </summary>
	[ProtoContract()]
	public class MemoryDump : IExtensible
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[ProtoMember(1)]
		[DefaultValue("")]
		public string register_name { get; set; } = "";

		[ProtoMember(2)]
		[DefaultValue("")]
		public string mapping_name { get; set; } = "";

		[ProtoMember(3)]
		public ulong begin_address { get; set; }

		[ProtoMember(4)]
		public byte[] memory { get; set; }

		[ProtoMember(6)]
		public ArmMTEMetadata arm_mte_metadata { get; set; }
	}

	/// <summary>
	/// One mapped address range of the process with its permissions, file and load bias.
	/// </summary>
	[ProtoContract()]
	public class MemoryMapping : IExtensible
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// The range spans begin_address up to end_address.
		/// </summary>
		[ProtoMember(1)]
		public ulong begin_address { get; set; }

		[ProtoMember(2)]
		public ulong end_address { get; set; }

		[ProtoMember(3)]
		public ulong offset { get; set; }

		/// <summary>
		/// Each permission flag is false when absent from the stream.
		/// </summary>
		[ProtoMember(4)]
		public bool read { get; set; }

		[ProtoMember(5)]
		public bool write { get; set; }

		[ProtoMember(6)]
		public bool execute { get; set; }

		[ProtoMember(7)]
		[DefaultValue("")]
		public string mapping_name { get; set; } = "";

		[ProtoMember(8)]
		[DefaultValue("")]
		public string build_id { get; set; } = "";

		[ProtoMember(9)]
		public ulong load_bias { get; set; }
	}
}
