/*
 * Holds a device's configuration (zones, devices, keys, extension blocks, relay channel
 * connections, RS485 parameters and clock) and converts it to and from one flat byte image,
 * DataPriborSett. That image is split into sections whose block ranges are recorded in
 * ListBlocksSetting. GetBytes writes each section in three steps: it copies the section out with
 * GetArrayByteBlock, fills the copy, and writes it back with SetDataToByteArray. FillObject reads
 * the sections in the same way. Both section helpers go through StaticData.Pribor rather than the
 * current instance, so the shared instance's buffer and table are the ones used. File save adds a
 * six-byte header, and file load strips it before parsing.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
#endregion

namespace Vektor201
{
    /// <summary>
    /// List view item that also carries an integer Value. ToString returns the visible Text, so
    /// controls that display items through ToString show the caption.
    /// </summary>
    public class MyItem : ListViewItem
    {
        public int Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// Plain holder for a Vid/Pid pair plus a selection flag, all set by the constructor.
    /// </summary>
    public class ItemVidPid
    {
        public ItemVidPid(int vid, int pid, bool select)
        {
            Vid = vid;
            Pid = pid;
            Select = select;
        }

        public int Vid { get; set; }
        public int Pid { get; set; }
        public bool Select { get; set; }
    }

    public class PriborObj
    {
        /// <summary>
        /// Stored as its numeric value (0, 1 or 2) in byte 3 of the CB section. The Description
        /// attributes carry the display captions.
        /// </summary>
        public enum enAlgoritmFire
        {
            [Description("Алгоритм А")] AlgoritmA,
            [Description("Алгоритм В")] AlgoritmB,
            [Description("Алгоритм С")] AlgoritmC
        }

        public enSourceConfig sourceConfig;

        public List<int> ListNoApplyDevice = new List<int>();
        public byte TypePriborByte = 0;
        public byte SubTypePriborByte = 0;
        public enAlgoritmFire AlgoritmFire = enAlgoritmFire.AlgoritmA;

        /// <summary>
        /// Backing array for Identificator, sized four bytes. GetBytesForFile reserves exactly four
        /// header bytes for it.
        /// </summary>
        public byte[] identificator = new byte[4];
        public string VersSW = "";
        public string VersFW = "";
        public byte[] Identificator
        {
            get { return identificator; }
            set { identificator = value; }
        }

        public DateTime DTime { get; set; }
        public List<BlockSetting> ListBlocksSetting = new List<BlockSetting>();

        public List<Zone> Zones { get; set; } = new List<Zone>();
        public List<Device> Devices { get; set; } = new List<Device>();
        public List<Key> Keys { get; set; } = new List<Key>();
        public List<BlockExtension> Blocks { get; set; } = new List<BlockExtension>();
        public List<ChannelConnect> ChannelConnection { get; set; } = new List<ChannelConnect>();
        public RS485 RS485Paramm { get; set; } = new RS485();
        /// <summary>
        /// Byte image of the device settings. Section offsets are AddressLeft ×
        /// SizeBlockDataNoAddress. LoadDataForFile replaces this array with one the size of the
        /// loaded payload.
        /// </summary>
        public byte[] DataPriborSett { get; set; } = new byte[100000];

        /// <summary>
        /// The lists are built first and the section table second. GetArrayByteBlock fails on any
        /// block type that has no entry in ListBlocksSetting.
        /// </summary>
        public PriborObj()
        {
            CreateLists();
            CreateBlockSettings();
        }
        /// <summary>
        /// Resets the RS485 line address to 255 and the fire algorithm to A. It then asks every
        /// existing zone, device, key, block and channel to reset itself. The lists are neither
        /// rebuilt nor resized.
        /// </summary>
        public void SetDefault()
        {
            RS485Paramm.AddressLinePult = 255;
            AlgoritmFire = enAlgoritmFire.AlgoritmA;
            foreach (var z in Zones)
            {
                z.SetDefault();
            }
            foreach (var d in Devices)
            {
                d.SetDefault();
            }
            foreach (var k in Keys)
            {
                k.SetDefault();
            }
            foreach (var b in Blocks)
            {
                b.SetDefault();
            }
            foreach (var c in ChannelConnection)
            {
                c.SetDefault();
            }
        }

        /// <summary>
        /// The four bytes are read as a Unix second count. The result keeps the UTC wall-clock time
        /// with an unspecified kind, so the device's stored clock value appears unchanged as DTime.
        /// This mirrors GetTimeToArray.
        /// </summary>
        public void SetDateTime(byte[] data)
        {
            var time = DateTimeOffset.FromUnixTimeSeconds(BitConverter.ToInt32(data, 0));
            DTime = time.ToOffset(time.Offset).DateTime;
        }
        public void SetDateTimePC()
        {
            DTime = DateTime.Now;
        }
        /// <summary>
        /// Converts DTime so the device receives local wall-clock time encoded as if it were UTC.
        /// For example, 12:00 at UTC+3 becomes t = 15:00. As a local DateTimeOffset that is
        /// 15:00+03:00, which is 12:00 UTC, so the seconds for 12:00 UTC are produced. The result
        /// is truncated to a four-byte int.
        /// </summary>
        public byte[] GetTimeToArray()
        {
            var timeOffset = new DateTimeOffset(DTime);
            var t = DTime.Add(timeOffset.Offset);
            timeOffset = new DateTimeOffset(t);
            long unixTime = 0;
            try
            {
                unixTime = timeOffset.ToUnixTimeSeconds();
            }
            catch
            {
                t = new DateTime(1971, 1, 1, 0, 0, 0);
                unixTime = timeOffset.ToUnixTimeSeconds();
            }
            return BitConverter.GetBytes((int)unixTime);
        }
        /// <summary>
        /// Formats the time as dd.MM.yyyy HH:mm:ss after a fixed label, with zero-padded fields
        /// except the year.
        /// </summary>
        public string DisplayDateTime()
        {
            return "Время прибора: " + DTime.Day.ToString("00") + "." + DTime.Month.ToString("00") + "." +
                   DTime.Year + " " +
                   DTime.Hour.ToString("00") + ":" + DTime.Minute.ToString("00") + ":" + DTime.Second.ToString("00");
        }

        /// <summary>
        /// Returns a new list of the devices whose IsDelete() is false. Later changes to Devices do
        /// not affect it.
        /// </summary>
        public List<Device> GetDeviceNoDelete()
        {
            return Devices.Where(x => !x.IsDelete()).ToList();
        }
        /// <summary>
        /// Rebuilds every collection from the StaticData counts. Zones are numbered from 1, and
        /// devices and keys get their zero-based index. ChannelConnection is cleared once before
        /// the block loop, because that loop appends channels for several blocks.
        /// </summary>
        public void CreateLists()
        {
            Zones.Clear();
            for (var i = 0; i < StaticData.CountZone; i++)
            {
                var zon = new Zone {Number = i + 1};
                Zones.Add(zon);
            }

            Devices.Clear();
            for (var i = 0; i < StaticData.CountDevice; i++)
            {
                var dev = new Device(i);
                Devices.Add(dev);
            }

            Keys.Clear();
            for (var i = 0; i < StaticData.CountKey; i++)
            {
                var key = new Key(i);
                Keys.Add(key);
            }

            ChannelConnection.Clear();
            Blocks.Clear();
            // The loop runs CountBlock + 1 times. Index 0 passes 0 to FillFakeData, and each later
            // index i passes i + 40, so index 1 passes 41 and index 2 passes 42.
            for (var i = 0; i <= StaticData.CountBlock; i++)
            {
                var b = new BlockExtension();
                b.FillFakeData(i == 0 ? 0 : i + 40);
                if (b.Address != 0)
                {
                    // Each relay block with a nonzero address gets four channels, numbered 1 to 4,
                    // on its own address.
                    for (var j = 1; j <= 4; j++)
                    {
                        if (b.Type == BlockExtension.EnTypeBlockExtension.BlockRele)
                        {
                            var ch = new ChannelConnect();
                            ch.FillFakeData(b.Address, j);
                            ChannelConnection.Add(ch);
                        }
                        if(b.Type == BlockExtension.EnTypeBlockExtension.None)
                        {
                            var ch = new ChannelConnect();
                            ch.FillFakeData(b.Address, j);
                        }
                    }
                }
                else CreateChannelRelePribor();

                Blocks.Add(b);
            }
        }
        /// <summary>
        /// Registers one section per block type, in memory-block units. Entries are appended, so
        /// calling this a second time adds duplicates, and the lookups would keep using the earlier
        /// entries because they take the first match.
        /// </summary>
        public void CreateBlockSettings()
        {
            AddBlocks(BlockSetting.EnTypeBlock.TimePribor, 1, 1);
            AddBlocks(BlockSetting.EnTypeBlock.InPower, 2, 5);
            AddBlocks(BlockSetting.EnTypeBlock.RS485, 51, 52);
            AddBlocks(BlockSetting.EnTypeBlock.RS485_111, 111, 111);
            AddBlocks(BlockSetting.EnTypeBlock.CB, 53, 53);
            AddBlocks(BlockSetting.EnTypeBlock.ChannelCommutation, 61, 88);
            AddBlocks(BlockSetting.EnTypeBlock.DopBlocks, 101, 110);
            AddBlocks(BlockSetting.EnTypeBlock.Devices, 151, 350);
            AddBlocks(BlockSetting.EnTypeBlock.Zones, 351, 400);
            AddBlocks(BlockSetting.EnTypeBlock.Keys, 401, 655);
            AddBlocks(BlockSetting.EnTypeBlock.TextZone, 1024, 1071);
            AddBlocks(BlockSetting.EnTypeBlock.TextDevice, 1072, 1272);
            AddBlocks(BlockSetting.EnTypeBlock.TextKeys, 1272, 1526);
        }
        /// <summary>
        /// Appends a new BlockSetting for the type without replacing any existing entry.
        /// </summary>
        public void AddBlocks(BlockSetting.EnTypeBlock type, int address, int count = 1)
        {
            var b = ListBlocksSetting.Where(x => x.TypeBlock == type).ToList();
            var t = new BlockSetting(type, address, count);
            ListBlocksSetting.Add(t);
        }

        /// <summary>
        /// Output layout: byte 0 holds the type, byte 1 the subtype, bytes 2–5 the identifier, and
        /// then the whole settings image. The copy assumes Identificator is four bytes long. A
        /// longer array would overlap the payload, which is copied afterwards and wins.
        /// </summary>
        public byte[] GetBytesForFile()
        {
            var data = GetBytes(null, false);
            var outData = new byte[data.Length + 6];
            outData[0] = TypePriborByte;
            outData[1] = SubTypePriborByte;
            Array.Copy(Identificator, 0, outData, 2, Identificator.Length);
            Array.Copy(data, 0, outData, 6, data.Length);
            return outData;
        }
        /// <summary>
        /// The header bytes are skipped and not applied. The payload becomes the shared buffer
        /// before FillObject runs, because FillObject reads every section except the clock from
        /// that buffer. Input shorter than six bytes fails on the negative array size.
        /// </summary>
        public void LoadDataForFile(byte[] LoadData)
        {
            var loadData = new byte[LoadData.Length - 6];
            Array.Copy(LoadData, 6, loadData, 0, loadData.Length);
            StaticData.Pribor.DataPriborSett = new byte[loadData.Length];
            Array.Copy(loadData, 0, StaticData.Pribor.DataPriborSett, 0, loadData.Length);
            StaticData.Pribor.FillObject(loadData);
        }
        /// <summary>
        /// Writes each section into StaticData.Pribor.DataPriborSett and returns that buffer.
        /// Zones, devices and keys come from this instance, while blocks, the section table and the
        /// buffer come from StaticData.Pribor. Each section is copied out, edited and copied back,
        /// so bytes the code does not touch keep their previous values. The one exception is
        /// DopBlocks, which is zeroed first.
        /// </summary>
        public byte[] GetBytes(byte[] data, bool isClearArray = true)
        {
            var i = 0;
            
            var dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.TimePribor);
            var timeData = GetTimeToArray();
            Array.Copy(timeData, 0, dataByte, 0, timeData.Length);
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.TimePribor);
            //----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.InPower);
            // The four units use a stride of 58 bytes. The relay block at address 0 uses bytes
            // 0–2, and the panels at addresses 41, 42 and 43 use bytes 58–60, 116–118 and 174–176.
            // An absent unit leaves its bytes as they were.
            if (dataByte.Length != 0)
            {
                var b1 = StaticData.Pribor.Blocks.FirstOrDefault(x => x.Type == BlockExtension.EnTypeBlockExtension.BlockRele && x.Address == 0);
                if (b1 != null)
                {
                    dataByte[0] = (byte)(b1.OutDKP.Out1 ? 1 : 0);
                    dataByte[1] = (byte)(b1.OutDKP.Out2 ? 1 : 0);
                    dataByte[2] = (byte)(b1.OutDKP.Out3 ? 1 : 0);
                }
                var b2 = StaticData.Pribor.Blocks.FirstOrDefault(x => x.Type == BlockExtension.EnTypeBlockExtension.PanelExtension && x.Address == 41);
                if (b2 != null)
                {
                    dataByte[58] = (byte)(b2.OutDKP.Out1 ? 1 : 0);
                    dataByte[59] = (byte)(b2.OutDKP.Out2 ? 1 : 0);
                    dataByte[60] = (byte)(b2.OutDKP.Out3 ? 1 : 0);
                }
                var b3 = StaticData.Pribor.Blocks.FirstOrDefault(x => x.Type == BlockExtension.EnTypeBlockExtension.PanelExtension && x.Address == 42);
                if (b3 != null)
                {
                    dataByte[116] = (byte)(b3.OutDKP.Out1 ? 1 : 0);
                    dataByte[117] = (byte)(b3.OutDKP.Out2 ? 1 : 0);
                    dataByte[118] = (byte)(b3.OutDKP.Out3 ? 1 : 0);
                }
                var b4 = StaticData.Pribor.Blocks.FirstOrDefault(x => x.Type == BlockExtension.EnTypeBlockExtension.PanelExtension && x.Address == 43);
                if (b4 != null)
                {
                    dataByte[174] = (byte)(b4.OutDKP.Out1 ? 1 : 0);
                    dataByte[175] = (byte)(b4.OutDKP.Out2 ? 1 : 0);
                    dataByte[176] = (byte)(b4.OutDKP.Out3 ? 1 : 0);
                }
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.InPower);
            
            //----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.RS485);
            if (dataByte.Length != 0)
            {
                // Byte 0 of this section is left untouched. Only bytes 1 to 4 carry RS485
                // settings.
                dataByte[1] = (byte)(RS485Paramm.Crypto ? 1 : 0);
                dataByte[2] = (byte)RS485Paramm.MaxLengthTransaction;
                dataByte[3] = (byte)RS485Paramm.TimeBorderFaultBlock;
                dataByte[4] = (byte)RS485Paramm.RepeatSendFaultBlock;
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.RS485);
            //----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.RS485_111);
            if (dataByte.Length != 0)
            {
                dataByte[0] = (byte)RS485Paramm.AddressLinePult;
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.RS485_111);            
            //----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.CB);
            // The relay block at address 0 is dereferenced without a null check here. A block list
            // without it throws.
            var b = StaticData.Pribor.Blocks.FirstOrDefault(x => x.Type == BlockExtension.EnTypeBlockExtension.BlockRele && x.Address == 0);
            dataByte[1] = (byte)(b.ControlLineTM ? 1 : 0);
            dataByte[2] = (byte)(b.ControlLineAdress ? 1 : 0);
            dataByte[3] = (byte)AlgoritmFire;
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.CB);
            //----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.Zones);
            // Only zones numbered up to 47 occupy slots, and they are packed consecutively. The
            // write offset advances by the length of each returned array.
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var z in Zones)
                {
                    if (z.Number > 47) continue;
                    // The mixed flag is computed from all devices for the zone's number and passed
                    // into the zone's own serializer.
                    var newdataByteVrem = z.GetBytes(new byte[StaticData.usbObject.SizeBlockDataNoAddress], Zone.ZoneStaticClass.IsMixedDevice(Devices,z.Number));
                    Array.Copy(newdataByteVrem, 0, dataByte, i, newdataByteVrem.Length);
                    i = i + newdataByteVrem.Length;
                }
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.Zones);
            //----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.Devices);
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var d in Devices)
                {
                    var newdataByteVrem = d.GetBytes(new byte[StaticData.usbObject.SizeBlockDataNoAddress]);
                    Array.Copy(newdataByteVrem, 0, dataByte, i, newdataByteVrem.Length);
                    i = i + newdataByteVrem.Length;
                }
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.Devices);
            //----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.Keys);
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var k in Keys)
                {
                    var newdataByteVrem = k.GetBytes(new byte[StaticData.usbObject.SizeBlockDataNoAddress]);
                    Array.Copy(newdataByteVrem, 0, dataByte, i, newdataByteVrem.Length);
                    i = i + newdataByteVrem.Length;
                }
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.Keys);
            //----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.DopBlocks);
            // The section is replaced with zeros so that slots after the last written block are
            // cleared. Otherwise they would keep old block data from the buffer.
            dataByte = new byte[dataByte.Length];
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var d in Blocks)
                {
                    // Every block except the relay block at address 0 is written. That block's
                    // settings go into the CB and InPower sections instead.
                    if (d.Type != BlockExtension.EnTypeBlockExtension.BlockRele || d.Address != 0)
                    {
                        var newdataByteVrem = d.GetBytes(new byte[StaticData.usbObject.SizeBlockDataNoAddress]);
                        Array.Copy(newdataByteVrem, 0, dataByte, i, newdataByteVrem.Length);
                        i = i + newdataByteVrem.Length;
                    }
                }
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.DopBlocks);
            //----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.ChannelCommutation);
            // Channels are written in list order, one slot each. FillObject later matches them
            // back by module and number rather than by position.
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var d in ChannelConnection)
                {
                    var newdataByteVrem = d.GetBytes(new byte[StaticData.usbObject.SizeBlockDataNoAddress]);
                    Array.Copy(newdataByteVrem, 0, dataByte, i, newdataByteVrem.Length);
                    i = i + newdataByteVrem.Length;
                }
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.ChannelCommutation);
            ////----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.TextZone);
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var z in Zones)
                {
                    if (z.Number > 47) continue;
                    var newdataByteVrem = z.GetBytesName(new byte[StaticData.usbObject.SizeBlockDataNoAddress]);
                    Array.Copy(newdataByteVrem, 0, dataByte, i, newdataByteVrem.Length);
                    i = i + newdataByteVrem.Length;
                }
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.TextZone);
            ////----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.TextDevice);
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var d in Devices)
                {
                    var newdataByteVrem = d.GetBytesName(new byte[StaticData.usbObject.SizeBlockDataNoAddress]);
                    Array.Copy(newdataByteVrem, 0, dataByte, i, newdataByteVrem.Length);
                    i = i + newdataByteVrem.Length;
                }
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.TextDevice);
            ////----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.TextKeys);
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var k in Keys)
                {
                    var newdataByteVrem = k.GetBytesName(new byte[StaticData.usbObject.SizeBlockDataNoAddress]);
                    Array.Copy(newdataByteVrem, 0, dataByte, i, newdataByteVrem.Length);
                    i = i + newdataByteVrem.Length;
                }
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.TextKeys);
            ////----------------


            return StaticData.Pribor.DataPriborSett;
        }
        /// <summary>
        /// The data argument is used only for the clock, taken from one slot in (offset
        /// SizeBlockDataNoAddress). All other sections come from StaticData.Pribor.DataPriborSett,
        /// which must already hold the image. The relay block at address 0 is ensured before the CB
        /// and InPower sections are read, because both rely on it.
        /// </summary>
        public void FillObject(byte[] data)
        {
            int i;
            var dataByte = new byte[4];
            Array.Copy(data, StaticData.usbObject.SizeBlockDataNoAddress, dataByte, 0, dataByte.Length);
            SetDateTime(dataByte);
            //--------------------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.RS485);
            if (dataByte.Length != 0)
            {
                RS485Paramm.Crypto = dataByte[1] == 0 ? false : true;
                RS485Paramm.MaxLengthTransaction = dataByte[2];
                RS485Paramm.TimeBorderFaultBlock = dataByte[3];
                RS485Paramm.RepeatSendFaultBlock = dataByte[4];
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.RS485);
            //---------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.RS485_111);
            if (dataByte.Length != 0)
            {
                RS485Paramm.AddressLinePult = dataByte[0];
            }
            SetDataToByteArray(dataByte, BlockSetting.EnTypeBlock.RS485_111);
            //---------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.Zones);
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var z in Zones)
                {
                    // Slot positions must match GetBytes, so the same zone-number filter is
                    // applied here.
                    if (z.Number > 47) continue;
                    var newdataByteVrem = new byte[StaticData.usbObject.SizeBlockDataNoAddress];
                    Array.Copy(dataByte, i, newdataByteVrem, 0, newdataByteVrem.Length);
                    z.FillObject(newdataByteVrem);
                    i = i + newdataByteVrem.Length;
                }
            }
            //--------------------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.Devices);
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var d in Devices)
                {
                    var newdataByteVrem = new byte[StaticData.usbObject.SizeBlockDataNoAddress];
                    Array.Copy(dataByte, i, newdataByteVrem, 0, newdataByteVrem.Length);
                    d.FillObject(newdataByteVrem);
                    i = i + newdataByteVrem.Length;
                }
            }
            //--------------------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.Keys);
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var k in Keys)
                {
                    var newdataByteVrem = new byte[StaticData.usbObject.SizeBlockDataNoAddress];
                    Array.Copy(dataByte, i, newdataByteVrem, 0, newdataByteVrem.Length);
                    k.FillObject(newdataByteVrem);
                    i = i + newdataByteVrem.Length;
                }
            }
            //--------------------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.DopBlocks);
            if (dataByte.Length != 0)
            {
                i = 0;
                // One slot is consumed per block with a nonzero address. Each slot is parsed into
                // a scratch block only to learn its address. The block with that address is then
                // cleared and refilled. A slot whose address matches no block is skipped, but the
                // offset still advances.
                foreach (var bl in Blocks)
                {
                    if (bl.Address == 0) continue;
                    var dataByteVrem1 = new byte[StaticData.usbObject.SizeBlockDataNoAddress];
                    Array.Copy(dataByte, i, dataByteVrem1, 0, dataByteVrem1.Length);
                    var bloc = new BlockExtension();
                    bloc.FillObject(dataByteVrem1);
                    var bl1 = BlockExtension.StaticBlock.GetBlockByAddress(StaticData.Pribor.Blocks, bloc.Address);
                    if (bl1 != null)
                    {
                        bl1.Delete();
                        bl1.FillObject(dataByteVrem1);
                    }
                    i += dataByteVrem1.Length;
                }
            }
            // If loading left no relay block at address 0, the first block of type None is turned
            // into one. When no None block exists either, the CB read below throws.
            if (!Blocks.Any(x => x.Address == 0 && x.Type == BlockExtension.EnTypeBlockExtension.BlockRele))
            {
                var bl = Blocks.FirstOrDefault(x => x.Type == BlockExtension.EnTypeBlockExtension.None);
                if (bl != null)
                {
                    bl.Address = 0;
                    bl.Type = BlockExtension.EnTypeBlockExtension.BlockRele;
                }
            }

            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.CB);
            var b = StaticData.Pribor.Blocks.FirstOrDefault(x => x.Type == BlockExtension.EnTypeBlockExtension.BlockRele && x.Address == 0);
            b.ControlLineTM = Convert.ToBoolean(dataByte[1]);
            b.ControlLineAdress = Convert.ToBoolean(dataByte[2]);
            // The byte is cast without a range check. Values other than 0, 1 and 2 give an unnamed
            // enum value.
            AlgoritmFire = (enAlgoritmFire)dataByte[3];
            //----------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.InPower);
            // Uses the same 58-byte stride and offsets as the matching section in GetBytes.
            if (dataByte.Length != 0)
            {
                var b1 = StaticData.Pribor.Blocks.FirstOrDefault(x => x.Type == BlockExtension.EnTypeBlockExtension.BlockRele && x.Address == 0);
                if (b1 != null)
                {
                    b1.OutDKP.Out1 = Convert.ToBoolean(dataByte[0]);
                    b1.OutDKP.Out2 = Convert.ToBoolean(dataByte[1]);
                    b1.OutDKP.Out3 = Convert.ToBoolean(dataByte[2]);
                }
                var b2 = StaticData.Pribor.Blocks.FirstOrDefault(x => x.Type == BlockExtension.EnTypeBlockExtension.PanelExtension && x.Address == 41);
                if (b2 != null)
                {
                    b2.OutDKP.Out1 = Convert.ToBoolean(dataByte[58]);
                    b2.OutDKP.Out2 = Convert.ToBoolean(dataByte[59]);
                    b2.OutDKP.Out3 = Convert.ToBoolean(dataByte[60]);
                }
                var b3 = StaticData.Pribor.Blocks.FirstOrDefault(x => x.Type == BlockExtension.EnTypeBlockExtension.PanelExtension && x.Address == 42);
                if (b3 != null)
                {
                    b3.OutDKP.Out1 = Convert.ToBoolean(dataByte[116]);
                    b3.OutDKP.Out2 = Convert.ToBoolean(dataByte[117]);
                    b3.OutDKP.Out3 = Convert.ToBoolean(dataByte[118]);
                }
                var b4 = StaticData.Pribor.Blocks.FirstOrDefault(x => x.Type == BlockExtension.EnTypeBlockExtension.PanelExtension && x.Address == 43);
                if (b4 != null)
                {
                    b4.OutDKP.Out1 = Convert.ToBoolean(dataByte[174]);
                    b4.OutDKP.Out2 = Convert.ToBoolean(dataByte[175]);
                    b4.OutDKP.Out3 = Convert.ToBoolean(dataByte[176]);
                }
            }
            // Every channel is cleared first, so a channel with no matching slot in the image
            // stays in its deleted state.
            foreach (var ch in StaticData.Pribor.ChannelConnection)
            {
                ch.Delete();
            }
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.ChannelCommutation);
            if (dataByte.Length != 0)
            {
                // The loop reads exactly 28 slots. Each slot is decoded into a scratch channel to
                // get its module and number, and only an existing channel with that pair is
                // refilled.
                for (var j = 0; j < 28; j++)
                {
                    i = j*StaticData.usbObject.SizeBlockDataNoAddress;
                    var ch = new ChannelConnect();
                    var dataByteVrem1 = new byte[StaticData.usbObject.SizeBlockDataNoAddress];
                    Array.Copy(dataByte, i, dataByteVrem1, 0, dataByteVrem1.Length);
                    ch.FillObject(dataByteVrem1);
                    var ch1 = ChannelConnect.StaticBlock.GetChannelByAddress(ch.NumberModule, ch.NumberToModule, StaticData.Pribor.ChannelConnection);
                    if (ch1 != null)
                    {
                        ch1.FillObject(dataByteVrem1);
                    }
                }
            }
            //--------------------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.TextZone);
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var z in Zones)
                {
                    if (z.Number > 47) continue;
                    var newdataByteVrem = new byte[StaticData.usbObject.SizeBlockDataNoAddress];
                    Array.Copy(dataByte, i, newdataByteVrem, 0, newdataByteVrem.Length);
                    z.FillObjectName(newdataByteVrem);
                    i = i + newdataByteVrem.Length;
                }
            }
            //--------------------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.TextDevice);
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var d in Devices)
                {
                    var newdataByteVrem = new byte[StaticData.usbObject.SizeBlockDataNoAddress];
                    Array.Copy(dataByte, i, newdataByteVrem, 0, newdataByteVrem.Length);
                    d.FillObjectName(newdataByteVrem);
                    i = i + newdataByteVrem.Length;
                }
            }
            //--------------------------
            dataByte = GetArrayByteBlock(BlockSetting.EnTypeBlock.TextKeys);
            if (dataByte.Length != 0)
            {
                i = 0;
                foreach (var k in Keys)
                {
                    var newdataByteVrem = new byte[StaticData.usbObject.SizeBlockDataNoAddress];
                    Array.Copy(dataByte, i, newdataByteVrem, 0, newdataByteVrem.Length);
                    k.FillObjectName(newdataByteVrem);
                    i = i + newdataByteVrem.Length;
                }
            }
            //--------------------------

        }

        /// <summary>
        /// Adds the four fixed channels of the built-in relay on module 0, numbered 1 to 4, each
        /// with its own event type.
        /// </summary>
        private void CreateChannelRelePribor()
        {
            ChannelConnection.Add(GetChannelConnectByParamm(0, 1, ChannelConnect.EnTypeChannelCommunication.ZoneSostFire));
            ChannelConnection.Add(GetChannelConnectByParamm(0, 2, ChannelConnect.EnTypeChannelCommunication.ZoneSostPuscNotificationOrFire));
            ChannelConnection.Add(GetChannelConnectByParamm(0, 3, ChannelConnect.EnTypeChannelCommunication.ZoneNoSostFault));
            ChannelConnection.Add(GetChannelConnectByParamm(0, 4, ChannelConnect.EnTypeChannelCommunication.ZonSostAlarm));
        }
        /// <summary>
        /// The module, number and type are set before SetDefaultValue runs, so the defaults can
        /// depend on them.
        /// </summary>
        private ChannelConnect GetChannelConnectByParamm(int numberModule, int numberToModule, ChannelConnect.EnTypeChannelCommunication type)
        {
            var ch = new ChannelConnect { NumberModule = numberModule, NumberToModule = numberToModule, Type = type };
            ch.SetDefaultValue();
            return ch;
        }
        private BlockExtension GetBlockByParamm(int address, BlockExtension.EnTypeBlockExtension type)
        {
            return new BlockExtension { Address = address, Type = type };
        }
        /// <summary>
        /// Returns a copy of one section. Edits reach the buffer only through SetDataToByteArray.
        /// For example, a setting with AddressLeft 2 and AddressRight 5 yields 4 ×
        /// SizeBlockDataNoAddress bytes, starting at offset 2 × SizeBlockDataNoAddress. A type with
        /// no registered setting throws instead of returning an empty array.
        /// </summary>
        public byte[] GetArrayByteBlock(BlockSetting.EnTypeBlock blockType)
        {
            var outData = new byte[0];
            if (StaticData.Pribor.ListBlocksSetting == null) return outData;
            var listBlocks = StaticData.Pribor.ListBlocksSetting.Where(x => x.TypeBlock == blockType);
            var block = listBlocks.FirstOrDefault();
            var countByte = (block.AddressRight - block.AddressLeft + 1) * StaticData.usbObject.SizeBlockDataNoAddress;
            outData = new byte[countByte];
            Array.Copy(StaticData.Pribor.DataPriborSett, block.AddressLeft * StaticData.usbObject.SizeBlockDataNoAddress, outData, 0, countByte);
            return outData;
        }
        /// <summary>
        /// Inverse of GetArrayByteBlock: it writes data.Length bytes back at AddressLeft ×
        /// SizeBlockDataNoAddress in the shared buffer.
        /// </summary>
        public void SetDataToByteArray(byte[] data, BlockSetting.EnTypeBlock blockType)
        {
            var listBlocks = StaticData.Pribor.ListBlocksSetting.Where(x => x.TypeBlock == blockType);
            var block = listBlocks.FirstOrDefault();
            Array.Copy(data, 0, StaticData.Pribor.DataPriborSett, block.AddressLeft * StaticData.usbObject.SizeBlockDataNoAddress, data.Length);
        }
    }
}
