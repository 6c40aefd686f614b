/*
 * Tests UsbObject directly against a VektorPanel created for each test: connecting by vendor and
 * product id, resend and error intervals of the send queue, and a parameter block round trip.
 * Exchange makes one full trip: queue, send, wait up to 2 seconds for the DataRecieved answer,
 * then acknowledge and remove the head packet. Parallel test runs are turned off for the whole
 * assembly.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using UsbLibrary;
using UsbObjectHid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Vektor201.Tests
{
    public class UsbObjectTests
    {
        readonly UsbObject usb = new UsbObject();
        /// <summary>
        /// DataRecieved may fire on another thread; the blocking collection hands each answer to
        /// the test thread.
        /// </summary>
        readonly BlockingCollection<UsbPacket> answers = new BlockingCollection<UsbPacket>();
        readonly VektorPanel panel = VektorPanel.AttachNew();

        public UsbObjectTests()
        {
            usb.DataRecieved += data => answers.Add(new UsbPacket(data));
        }

        UsbPacket Exchange(UsbPacket.EnTypePacket type, byte[] data)
        {
            usb.AddPacket(type, data);
            usb.SendPacket();
            Assert.True(answers.TryTake(out UsbPacket answer, 2000), "прибор не ответил");
            // Acknowledges the head before deleting it, the order under which the queue test sees
            // a sent packet removed.
            usb.PacketOk();
            usb.DeletePacket();
            return answer;
        }

        [Fact]
        public void Connection_identification_and_unplug()
        {
            int connected = 0, disconnected = 0;
            usb.Connection += () => connected++;
            usb.DisConnection += () => disconnected++;

            // Product id 0x0220 does not connect; 0x0250 does and raises Connection exactly once.
            usb.ConnectionUsbObject(1155, 0x0220);
            Assert.False(usb.IsConnect);
            usb.ConnectionUsbObject(1155, 0x0250);
            Assert.True(usb.IsConnect);
            Assert.Equal(1, connected);

            UsbPacket ident = Exchange(UsbPacket.EnTypePacket.IdentGet, null);
            Assert.Equal(UsbPacket.EnTypePacket.IdentResp, ident.Cmd);
            Assert.Equal(51, ident.Data[6]);

            // After unplugging, Usb is null, DisConnection has fired once and a new request gets
            // no answer within 200 ms.
            panel.Unplug();
            Assert.Null(usb.Usb);
            Assert.Equal(1, disconnected);
            usb.AddPacket(UsbPacket.EnTypePacket.IdentGet);
            usb.SendPacket();
            Assert.False(answers.TryTake(out _, 200));
        }

        [Fact]
        public void Unanswered_head_goes_again_after_the_interval_answered_one_does_not()
        {
            int sent = 0;
            usb.DataSend += data => sent++;
            usb.ConnectionUsbObject(1155, 0x0250);
            // With a 150 ms resend interval, an immediate second SendPacket sends nothing, while
            // one after 200 ms sends the head again.
            usb.SetSleepResend(150);
            usb.AddPacket(UsbPacket.EnTypePacket.IdentGet);
            usb.DeletePacket();
            Assert.Equal(1, usb.CountPacketToList()); // не отправленный пакет ответом не удаляется

            usb.SendPacket();
            usb.SendPacket();
            Assert.Equal(1, sent);
            Thread.Sleep(200);
            usb.SendPacket();
            Assert.Equal(2, sent);

            // Once the head is acknowledged and deleted, nothing is sent after the interval and
            // the queue is empty.
            usb.PacketOk();
            usb.DeletePacket();
            Thread.Sleep(200);
            usb.SendPacket();
            Assert.Equal(2, sent);
            Assert.Equal(0, usb.CountPacketToList());

            // With a 100 ms error interval, an unanswered packet has left the queue after the send
            // made 200 ms later.
            usb.SetSleepCounterError(100);
            usb.AddPacket(UsbPacket.EnTypePacket.IdentGet);
            usb.SendPacket();
            Thread.Sleep(200);
            usb.SendPacket();
            Assert.Equal(0, usb.CountPacketToList());
        }

        [Fact]
        public void Block_written_with_ParamSet_comes_back_from_ParamGet()
        {
            usb.ConnectionUsbObject(1155, 0x0250);
            byte[] block = new byte[60];
            block[0] = 0x97; // адрес 151: первое адресное устройство
            // Bytes 2 to 59 hold their own index and byte 1 stays 0, so the read-back can be
            // compared with the whole array.
            for (int i = 2; i < block.Length; i++) block[i] = (byte)i;

            UsbPacket answer = Exchange(UsbPacket.EnTypePacket.ParamSet, block);
            Assert.Equal(UsbPacket.EnTypePacket.ParamResp, answer.Cmd);
            Assert.Equal(151, answer.Address);

            answer = Exchange(UsbPacket.EnTypePacket.ParamGet, new byte[] { 0x97, 0 });
            Assert.Equal(151, answer.Address);
            Assert.Equal(block, answer.Data);

            // Writes a clock one hour behind now at offset 2 of address 1, then expects the
            // read-back to have advanced by at most two seconds.
            int clock = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 3600;
            byte[] time = new byte[60];
            time[0] = 1;
            Array.Copy(BitConverter.GetBytes(clock), 0, time, 2, 4);
            Exchange(UsbPacket.EnTypePacket.ParamSet, time);
            answer = Exchange(UsbPacket.EnTypePacket.ParamGet, new byte[] { 1, 0 });
            Assert.InRange(BitConverter.ToInt32(answer.Data, 2), clock, clock + 2);
        }
    }
}
