/*
 * Presents a list of byte blocks as one seekable Stream. Writes fill the current block or add a
 * new one, and reads walk the blocks in list order from each block's StartIndex to its EndIndex.
 * The cursor is shared state: the current block, its list index and a byte offset inside it.
 * Position is a separate running counter of bytes read, written, skipped or appended since the
 * last Reset. Every seek calls Reset and then SkipData forward from the first block, so any
 * absolute position is reached by walking the blocks again.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using LorbeRio.Common.Lib.Exceptions;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.DicomStreams
{
	public class BufferStream : System.IO.Stream
	{
		/// <summary>
		/// Blocks in stream order; reads, Length, copies and enumeration all follow this order.
		/// </summary>
		private IList<BufferListBlock> m_BufferList = new List<BufferListBlock>();

		//
		// Current buffer
		//

		int m_BufferListIndex;
		/// <summary>
		/// Byte offset of the cursor inside the current block's Data; Reset stores this value when
		/// there are no blocks and otherwise replaces it with the first block's StartIndex.
		/// </summary>
		private UInt32 m_BufferIndex = 0x8fffffff;
		/// <summary>
		/// Value returned by Position and Checkpoint; it counts bytes moved since Reset rather than
		/// being computed from the cursor, so Write and Append(byte[]) raise it too.
		/// </summary>
		private long m_Counter;
		/// <summary>
		/// Block the cursor is in and the target of writes; null when no block exists, before the
		/// first Reset, or once NextBuffer has run past the last block.
		/// </summary>
		private BufferListBlock m_Buffer;

		//
		// Constructors
		//

		public BufferStream(){}

		// Inherited Stream members
		public override bool CanSeek {
			get
			{
                return true;
			}
		}

		public override bool CanWrite {
			get {
				return true;
			}
		}

		public override bool CanRead {
			get {
				return true;
			}
		}

		/// <summary>
		/// Reading returns the counter; setting rewinds and skips forward, which walks the blocks
		/// from the start each time.
		/// </summary>
		public override long Position {
	
			get
			{
				return Checkpoint();
			}
			set
			{
				this.SeekBegin(value);
			}
		}

		#region Stream Read Methods

		/// <summary>
		/// Copies block by block until count bytes are taken; when the blocks run out it throws
		/// OutOfDataException instead of returning a short count, so a normal return always equals
		/// count. Example: blocks with 3 and 5 unread bytes and count 6 give copies of 3, then 3.
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
			int bytesRead = 0;

			while(0 < count)
			{
				// Moves to the next block once the current one is used up, so each pass starts in
				// a block that holds data or is empty.
				if(this.NoDataLeft())
				{
					throw new OutOfDataException("Attempted to read off end of buffer list");
				}

				int bytesToRead = count;
				
				// Bytes left in the current block between the cursor and EndIndex; a single copy
				// never takes more than this.
				int available = (int)(this.m_Buffer.EndIndex - this.m_BufferIndex);
				if(bytesToRead > available)
				{
					bytesToRead = available;
				}

				// Can do a single block copy
				Buffer.BlockCopy(this.m_Buffer.Data, (int)this.m_BufferIndex, buffer, offset, bytesToRead);

				//
				// Update positions
				//
				this.m_BufferIndex += (UInt32)bytesToRead;
				this.m_Counter	   += bytesToRead;

				offset += bytesToRead;
                count -= bytesToRead;

				bytesRead += bytesToRead;
			}

			return bytesRead;
		}
		
		/// <summary>
		/// Returns the next byte and advances cursor and counter by one; at the end it throws
		/// OutOfDataException rather than returning -1.
		/// </summary>
		public override int ReadByte()
		{
			if(this.NoDataLeft())
			{
				throw new OutOfDataException("Attempted to read off end of buffer list");
			}

			byte data = this.m_Buffer.Data[this.m_BufferIndex];

			++this.m_BufferIndex;
			++this.m_Counter;

			return data;
		}

		/// <summary>
		/// Seek relative to the counter; e.g. Position 10 and offset -4 rewinds and skips to 6.
		/// </summary>
		public Int64 SeekCurrent(Int64 offset)
		{
			offset = this.Position + offset;

			return this.SeekBegin(offset);
		}

		/// <summary>
		/// Measures offset backwards from Length, so SeekEnd(3) on a 20-byte stream lands at 17.
		/// </summary>
		public Int64 SeekEnd(Int64 offset)
		{
			offset = this.Length - offset;

			return SeekBegin(offset);
		}		
	
		public Int64 SeekBegin(Int64 offset)
		{
			this.Reset();

			this.SkipData(offset);

			return this.Position;
		}

		/// <summary>
		/// End negates the offset because SeekEnd subtracts it, so Seek(-3, End) on 20 bytes
		/// becomes SeekEnd(3) and reaches 17.
		/// </summary>
		public override long Seek(long offset, SeekOrigin origin)
		{
			SeekOrigin seekOrigin = origin;
			
			switch (seekOrigin)
			{
				case SeekOrigin.Begin:
					return this.SeekBegin(offset);

				case SeekOrigin.Current:
					return this.SeekCurrent(offset);

				case SeekOrigin.End:
					return this.SeekEnd(-offset);

				default:
					throw new ApplicationException("Invalid origin value");
			}
		}

		#endregion

		#region Stream Write methods

		/// <summary>
		/// Small writes go into the current block while it has room; otherwise the bytes are
		/// copied into a new block.
		/// </summary>
		public override void Write(byte[] buffer, int offset, int count)
		{
			int length = count;
			// A block takes a write only if its free space covers the whole count; otherwise
			// Append makes a new current block of at least 4096 bytes, so one write is never split
			// across blocks. Example: 100 bytes free and count 300 give a new 4096-byte block.
			if(this.m_Buffer == null || this.m_Buffer.FreeSpace < length)
			{
				this.Append((UInt32)length);
			}

			// Bytes go at the current block's EndIndex, and moving EndIndex is what makes them
			// readable and part of Length.
			Buffer.BlockCopy(buffer, offset, this.m_Buffer.Data, (int)this.m_Buffer.EndIndex, length);
			this.m_Buffer.EndIndex += (UInt32)length;
			this.m_Counter += length;
		}

		public override void WriteByte(byte value)
		{
			// Same rule as Write for one byte: a new 4096-byte block when there is no current
			// block or it is full.
			if(this.m_Buffer == null || this.m_Buffer.FreeSpace == 0)
			{
				this.Append(1);
			}
			this.m_Buffer.Data[this.m_Buffer.EndIndex] = value;
			++this.m_Buffer.EndIndex;
			++this.m_Counter;
		}
		#endregion

		public override void Flush()
		{
		}

		public override void SetLength(long value)
		{
		}

		//
		// BufferList accessors
		//

		public BufferListBlock this[int index]
		{
			get
			{
				// Valid indexes run from 0 to BufferCount - 1.
				if(index >= this.BufferCount || index < 0)
				{
					string msg = string.Format("Index out of range accessing buffer. Index must be in range 0x0 ... 0x{0}",this.BufferCount.ToString());
					throw new System.ArgumentOutOfRangeException("index",index.ToString(),msg);
				}

				return m_BufferList[index];
			}
		}

		public override long Length
		{
			// Sum of every block's Length, recomputed on each call and independent of the cursor.
			get
	        {
		        long bufferLen = 0;

                foreach(BufferListBlock block in this.m_BufferList)
                {
 	                bufferLen += block.Length;
                }

                return bufferLen;
            }
		}

		//
		// Are the buffers all empty?
		//
		public bool Empty
		{
			// True only when there is no current block, which also happens after the cursor has
			// passed the last block, not just when no blocks exist.
			get
			{
				if(m_Buffer == null)
				{
					return true;
				}
				return false;
			}
		}

		//
		// Number of buffers in this thing
		//
		public UInt32 BufferCount
		{
			get
			{
				return (UInt32) this.m_BufferList.Count;
			}
		}

		//
		// Copy constructors
		//

		public BufferStream CopyTo(BufferStream to)
		{
			// The target gets a new list of block copies in the same order; its cursor and counter
			// are untouched, so a fresh copy needs Reset before it can be read.
			to.m_BufferList = new List<BufferListBlock>();
			foreach(BufferListBlock buffer in this.m_BufferList)
			{
				to.m_BufferList.Add(buffer.Copy());
			}

			return to;
		}

		public BufferStream Copy()
		{
			return this.CopyTo(new BufferStream());
		}

		//
		// Get a buffer for writing
		//
		public bool CurrentBufferData(ref byte[] data, ref UInt32 offset, ref UInt32 length)
		{
			// Hands out the unread part of the current block without advancing the cursor, moving
			// past blocks with nothing left; returns false once there is no current block.
			while(true)
			{
				if(this.m_Buffer == null)
				{
					return false;
				}

				data = this.m_Buffer.Data;
				offset = this.m_BufferIndex;

				length = this.m_Buffer.EndIndex - offset;

				if(length > 0)
				{
					return true;
				}

				this.NextBuffer();
			}
		}

		//
		// Skip count bytes forwards in stream
		//
		public void SkipData(Int64 length)
		{
			// The counter takes the full length at once while the loop walks blocks; a block
			// holding exactly the remaining bytes moves the cursor to the next block's start.
			// Example: blocks of 10 and 20 and length 15 pass the first block and stop 5 bytes
			// into the second.
			this.m_Counter += length;

			while(length > 0)
			{
				Int64 available = this.m_Buffer.EndIndex - this.m_BufferIndex;
				if(available > length)
				{
					this.m_BufferIndex += (UInt32) length;
					return;
				}
				length -= available;
				NextBuffer();
			}
		}

		//
		// Reset all the buffer pointers to the start
		//
		public void Reset()
		{
			// Rewinds to the first block's StartIndex with counter 0; with no blocks the current
			// block stays null and reads throw.
			this.m_Counter = 0;
			this.m_BufferListIndex = 0;
			this.m_BufferIndex = 0x8fffffff;
			this.m_Buffer = null;
			if(this.m_BufferList.Count > 0)
			{
				this.m_Buffer = m_BufferList[m_BufferListIndex];
				this.m_BufferIndex = this.m_Buffer.StartIndex;
			}
		}

		/// <summary>
		/// Drops all blocks and starts a fresh empty 4096-byte block that becomes current for
		/// writing.
		/// </summary>
		public void ResetAndClear()
		{
			this.m_Counter = 0;
			this.m_BufferListIndex = 0;
			this.m_BufferList.Clear();
			this.Append(1);
		}

		//
		// Add an output block to BufferList
		// If length is < 4096, it is raised to 4096

		public BufferListBlock Append(UInt32 length)
		{
			// Enforces the minimum block size; the new empty block becomes current so later writes
			// fill it, and the counter is unchanged.
			if(length < BufferStream.c_DefaultBufferSize)
			{
				length = BufferStream.c_DefaultBufferSize;
			}
			this.m_Buffer = new BufferListBlock(new Byte[length], 0, 0, length);
			this.m_BufferList.Add(this.m_Buffer);
			return this.m_Buffer;
		}

		/// <summary>
		/// Like Append, but sizes the block exactly and keeps the current block when it already has
		/// length bytes free.
		/// </summary>
		public void Allocate(UInt32 length)
		{
			if(this.m_Buffer != null && this.m_Buffer.FreeSpace >= length)
			{
				return;
			}
			this.m_Buffer = new BufferListBlock(new Byte[length], 0, 0, length);
			this.m_BufferList.Add(this.m_Buffer);
		}

		public BufferListBlock Append(byte[] data)
		{
			return this.Append(data,0,(UInt32) data.Length);
		}

		/// <summary>
		/// Makes a full block over data from start to start + length and makes it current; the
		/// counter grows by length as if written. Example: start 4, length 6 give StartIndex 4 and
		/// EndIndex 10.
		/// </summary>
		public BufferListBlock Append(byte[] data, UInt32 start, UInt32 length)
		{
			UInt32 end = start + length;
			this.m_Buffer = new BufferListBlock(data, start, end, end);
			this.m_BufferList.Add(this.m_Buffer);
			this.m_Counter += end - start;
			return this.m_Buffer;
		}

		//
		// Misc
		//

		public Int64 Checkpoint()
		{
			return this.m_Counter;
		}

		public Int64 BytesSinceCheckpoint(Int64 checkPoint)
		{
			// Example: checkpoint 100, then 30 bytes read, gives 30.
			Int64 bytesSinceCheckpoint = this.m_Counter - checkPoint;
			return bytesSinceCheckpoint;
		}

		//
		// Manage buffer indication
		//
		public bool NoDataLeft()
		{
			// Advances at most one block per call, so an empty next block reports data left; Read
			// and GetBufferList loop and pass over it on their next turn.
			if(this.m_Buffer == null)
			{
				return true;
			}
			if(this.m_BufferIndex >= this.m_Buffer.EndIndex)
			{
				this.NextBuffer();
			}
			if(this.m_Buffer == null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// At the last block it clears the current block and leaves list index and offset as they
		/// were; otherwise it moves to the next block's StartIndex.
		/// </summary>
		private void NextBuffer()
		{
			this.m_Buffer = null;
			if(this.m_BufferListIndex >= this.m_BufferList.Count - 1)
			{
				return;
			}
			++this.m_BufferListIndex;
			this.m_Buffer = this.m_BufferList[this.m_BufferListIndex];
			this.m_BufferIndex = this.m_Buffer.StartIndex;
		}

		//
		// Read length bytes from BufferList into outputlist
		// Length cannot be -1
		//
		public void GetBufferList(BufferStream outputList, Int64 length)
		{
			// Passes length bytes to outputList as slices of this stream's block arrays, one
			// Append per slice, advancing both counters; throws OutOfDataException if the blocks
			// end first.
			while(length > 0)
			{
				if(this.NoDataLeft())
				{
					throw new OutOfDataException("Attempted to read off end of buffer");
				}
				UInt32 available = this.m_Buffer.EndIndex - this.m_BufferIndex;
				if(available > length)
				{
					available = (UInt32) length;
				}
				outputList.Append(this.m_Buffer.Data,this.m_BufferIndex, available);
				this.m_BufferIndex += available;
				this.m_Counter += available;
				length -= available;

				if(this.m_BufferIndex >= this.m_Buffer.EndIndex)
				{
					this.NextBuffer();
				}
			}
		}

		//
		// Write contents of another BufferList to us
		//
		public void PutBufferList(BufferStream inputBuffer)
		{
			// Writes each input block's StartIndex to EndIndex range through Write, whatever the
			// input's cursor is; small blocks can land in one shared target block.
			foreach(BufferListBlock inputBlock in inputBuffer.m_BufferList)
			{
				this.Write(inputBlock.Data, (int) inputBlock.StartIndex, (int)(inputBlock.EndIndex - inputBlock.StartIndex));
			}
		}

		public string Dump(string margin)
		{
			try
			{
				this.Reset();
				StringBuilder outputMessage = new StringBuilder();
				Int64 remaining = this.Length;
				int nOffset = 0;
				while(remaining > 0)
				{
					outputMessage.Append(margin);
					outputMessage.Append(nOffset.ToString("x4"));
					string ascii = "";
					Int64 len = 16;
					if(len > remaining)
					{
						len = remaining;
					}
					int n = (int) len;
					while(n-- > 0)
					{
						byte value = (byte) this.ReadByte();
						outputMessage.Append(" ");
						outputMessage.Append(value.ToString("x2"));
						if(value >= 0x20 && value <= 0x7c)
						{
							ascii +=(char) value;
						}
						else
						{
							ascii += "~";
						}
					}
					nOffset += (int) len;
					remaining -= len;
					while(len < 16)
					{
						outputMessage.Append("   ");
						len++;
					}
					outputMessage.Append(" ");
					outputMessage.Append(ascii);
					outputMessage.Append("\r\n");
				}
				return outputMessage.ToString();
			}
			catch(Exception ex)
			{
				if(LogInfo.Subsystem.CheckLevel(LogLevel.Error))
				{
					LogMsg.Error(LogInfo.Subsystem, ex);
				}
				return "*** Dump Error ***";
			}
		}
	
		/// <summary>
		/// Minimum size of blocks made by Append(UInt32), and so by Write and WriteByte.
		/// </summary>
		private const int c_DefaultBufferSize = 4096;
	
		public Enumerator GetEnumerator()
		{
	        return new Enumerator(this);
	    }
	
		#region Enumerator
		
		/// <summary>
		/// Walks the blocks through the indexer; Current before the first MoveNext or after the
		/// last throws ArgumentOutOfRangeException.
		/// </summary>
		public class Enumerator
		{
			int nIndex;
			BufferStream m_DataElem;
	
			public Enumerator(BufferStream dataElem)
			{
				m_DataElem = dataElem;
				nIndex = -1;
			}
	
			public BufferListBlock Current
			{
				get 
				{										
					return (m_DataElem[nIndex]);			
				}
			}
			
			public bool MoveNext()
			{
				nIndex++;
				return (nIndex < (int)m_DataElem.BufferCount);
			}
		}

		#endregion
	}
}
