/*
 * Base class for a PLC connection built on the S7.Net Plc client. A subclass sets Client and
 * implements UpdateTags. Enable starts a background loop that connects, repeatedly calls
 * UpdateTags and raises DataUpdated on the WPF dispatcher, and Disable cancels that loop and
 * closes the connection. The write methods share one static lock and retry a write with read-back
 * comparison up to 20 times.
 */
using S7.Net;
using Log = System.Diagnostics.Debug;
using EventHandler = System.EventHandler;
using EventArgs = System.EventArgs;
using System.Windows;
using System.Windows.Threading;
using ZallaLor.PLC.Data;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Threading;
using System;
using System.Data;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Service
{
    public abstract class PlcService : IPlcService
    {
        /// <summary>
        /// Must be assigned, through Client, before Enable; Enable, Disable and the connection loop
        /// throw InvalidOperationException while it is null.
        /// </summary>
        protected Plc _client;
        private string _name;
        protected ConnectionState _state;
        private bool _isEnabled;
        private Task? _plcConnectionHandler;
        private CancellationTokenSource? _cancellationTokenSource;

        public Plc Client { get => _client; protected set => _client = value; }
        public string Name { get => _name; }
        /// <summary>
        /// The setter raises ConnectionChanged on every assignment, even when the value is
        /// unchanged, through a synchronous Dispatcher.Invoke; when Application.Current is null, no
        /// event is raised.
        /// </summary>
        public ConnectionState State
        {
            get => _state;
            protected set
            {
                if (_state != value)
                {
                    _state = value;
                }

                Application.Current?.Dispatcher.Invoke(() =>
                {
                    ConnectionChanged?.Invoke(this, EventArgs.Empty);
                });
            }
        }
        public bool IsEnabled { get => _isEnabled; private set => _isEnabled = value; }

        public event EventHandler? DataUpdated;
        public event EventHandler? ConnectionChanged;

        /// <summary>
        /// RequestDelay is the pause between fetch cycles while connected; ReconnectDelay is the
        /// pause before the next connect attempt.
        /// </summary>
        public TimeSpan RequestDelay { get; set; } = TimeSpan.FromMilliseconds(500);
        public TimeSpan ReconnectDelay { get; set; } = TimeSpan.FromSeconds(1);
        public TimeSpan ConnectionTimeout { get; set; } = TimeSpan.FromSeconds(1);

        public PlcService()
        {
        }

        /// <summary>
        /// Spusti ulohu obsluhy spojeni a pravidelneho nacitani hodnot z PLC.
        /// </summary>
        public void Enable()
        {
            if (IsEnabled)
            {
                throw new InvalidOperationException("Service is already enabled.");
            }

            if (_client == null)
            {
                throw new InvalidOperationException("PLC client has not been set.");
            }

            IsEnabled = true;

            // A new token source is created on each start and its token handed to this run's
            // loop, so Disable cancels the current run and a later run's source is not seen here.
            _cancellationTokenSource = new CancellationTokenSource();
            CancellationToken token = _cancellationTokenSource.Token;

            // StartNew runs ConnectionHandler on a thread-pool thread, so Enable returns at once
            // without waiting for a connection.
            _plcConnectionHandler = Task.Factory.StartNew(() => ConnectionHandler(token));
        }

        /// <summary>
        /// Zastavi ulohu pravidelneho nacitani hodnot z PLC a uzavre spojeni.
        /// </summary>
        public void Disable()
        {
            if (!IsEnabled)
            {
                throw new InvalidOperationException("PLC service is already disabled.");
            }

            if (_client == null)
            {
                throw new InvalidOperationException("PLC client has not been set.");
            }

            // Clearing IsEnabled ends the outer loop, and Cancel ends the inner loop at its next
            // check; the token also reaches a pending OpenAsync.
            IsEnabled = false;
            _cancellationTokenSource?.Cancel();
            _plcConnectionHandler?.Wait();

            if (_client.IsConnected) _client.Close();
            State = ConnectionState.Closed;
        }

        /// <summary>
        /// Cte hodnotu tagu z PLC.
        /// </summary>
        [Obsolete("Replaced with ReadTag.")]
        public T ReadTagValue<T>(PlcTag<T> tag) where T : IComparable
        {
            // Reads tag.Size bytes at tag.Offset of the data block numbered tag.Store.Number; this
            // read does not take the write lock.
            byte[] bytes = Client.ReadBytes(DataType.DataBlock, tag.Store.Number, tag.Offset, tag.Size);
            tag.UpdateFromBytes(bytes);

#pragma warning disable CS0618 // Type or member is obsolete
            return tag.Value;
#pragma warning restore CS0618 // Type or member is obsolete
        }

        public void ReadTag<T>(PlcTag2<T> tag) where T : IPlcSerializable, new()
        {
            // Reads from the memory area given by tag.Source, not always a data block.
            byte[] bytes = Client.ReadBytes(tag.Source, tag.DBNumber, tag.StartByte, tag.Length);
            tag.UpdateFromByteSpan(bytes.AsSpan());
        }
        /// <summary>
        /// Static, so it is shared by every PlcService instance: only one write of any kind runs at
        /// a time in the process.
        /// </summary>
        static object _lock = new object();
        public void WriteTag(PlcTag2 tag, bool checkResult = false)
        {
            int counter = 0;
            Monitor.Enter(_lock);
            try
            {
                byte[] data = tag.ToByteArray();
                // check starts as the same array as data, so with checkResult false the loop
                // breaks after one write and the comparison after the loop succeeds without a
                // read-back.
                byte[] check = data;
                do
                {
                    counter++;

                    Client.WriteBytes(tag.Source, tag.DBNumber, tag.StartByte, data);

                    if (!checkResult)
                    {
                        break;
                    }

                    // With checkResult true, each attempt waits 10 ms and reads the same length
                    // back, stopping on a match or after 20 attempts; for example, a match on the
                    // third try leaves counter at 3.
                    Thread.Sleep(10);
                    check = Client.ReadBytes(tag.Source, tag.DBNumber, tag.StartByte, tag.Length);
                }
                while (!ByteArrayCompare(data, check) && counter < 20);

                if (!ByteArrayCompare(data, check))
                {
                    // After 20 mismatches the user gets a modal message box, shown while the lock
                    // is still held; nothing is thrown.
                    MessageBox.Show("Nepodařilo se zapsat příkaz. Chyba spojení.");
                }

                Debug.WriteLine($"Zapis hodnoty do DB {tag.DBNumber} na {counter}. pokus.");
            }
            finally
            {
                Monitor.Exit(_lock);
            }
        }
        public void WriteBitTagValue(PlcBitTag tag, bool value)
        {
            int counter = 0;
            bool written = false;
            Monitor.Enter(_lock);
            try
            {
                do
                {
                    counter++;

                    // Compares the exact runtime type name, so a subclass of PlcBitTag is rejected
                    // too; the check sits inside the loop but throws on the first attempt.
                    if (tag.GetType().Name != nameof(PlcBitTag))
                    {
                        throw new InvalidOperationException("Other than bit tags have to be written using WriteTagValue method.");
                    }

                    Client.WriteBit(tag.Store.StoreType, tag.Store.Number, tag.Address, tag.BitNumber, value);

                    Thread.Sleep(1);

                    // Reads one bit back after a 1 ms pause; a null result counts as a failed
                    // attempt, and only a matching value updates the local tag and ends the loop.
                    var result = (bool?)Client.Read(tag.Store.StoreType, tag.Store.Number, tag.Address, VarType.Bit, 1, (byte)tag.BitNumber);
                    if (result.HasValue && value == result)
                    {
                        tag.UpdateValue(result.Value);
                        written = true;
                        break;
                    }
                }
                while (counter < 20);

                if (!written)
                {
                    MessageBox.Show("Nepodařilo se zapsat příkaz. Chyba spojení.");
                }
                Debug.WriteLine($"Zapis hodnoty {value} do DB {tag.Store.Number}({tag.Store.Number}) na {counter}. pokus.");
            }
            finally
            {
                Monitor.Exit(_lock);
            }
        }
        public void WriteTagValue<T>(PlcTag<T> tag, T value) where T : IComparable
        {
            int counter = 0;
            Monitor.Enter(_lock);
            try
            {
                byte[] data = tag.ToByteArray(value);
                byte[] check;
                do
                {
                    counter++;

                    if (tag.GetType().Name == nameof(PlcBitTag))
                    {
                        throw new InvalidOperationException("Bit tags have to be written by WriteBitTag method.");
                    }

                    Client.WriteBytes(tag.Store.StoreType, tag.Store.Number, tag.Address, data);

                    Thread.Sleep(10);
                    check = Client.ReadBytes(tag.Store.StoreType, tag.Store.Number, tag.Address, tag.Size);
                }
                while (!ByteArrayCompare(data, check) && counter < 20);

                if (!ByteArrayCompare(data, check))
                {
                    MessageBox.Show("Nepodařilo se zapsat příkaz. Chyba spojení.");
                }
                else
                {
#pragma warning disable CS0618
                    // The local value changes only after the PLC read-back matched, so a failed
                    // write leaves the tag showing the old value.
                    tag.UpdateValue(value);
#pragma warning restore CS0618
                }
                Debug.WriteLine($"Zapis hodnoty {value} do DB {tag.Store.Number}({tag.Store.Number}) na {counter}. pokus.");
            }
            finally
            {
                Monitor.Exit(_lock);
            }
        }

        /// <summary>
        /// The outer loop connects when needed, then the inner loop fetches for as long as the
        /// client stays connected; after a drop or a failed connect, it waits ReconnectDelay and
        /// tries again while IsEnabled holds.
        /// </summary>
        private async void ConnectionHandler(CancellationToken token)
        {
            Debug.WriteLine("Starting connection handler.");

            if (_client == null)
            {
                throw new InvalidOperationException("PLC client has not been set.");
            }

            do
            {
                // Open connection
                if (!_client.IsConnected)
                {
                    try
                    {
                        State = ConnectionState.Connecting;
                        // Passing the token lets Disable interrupt a pending connect; any
                        // exception from OpenAsync is caught below like a failed connect.
                        await _client.OpenAsync(token);
                        State = ConnectionState.Open;
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(e.Message);

                        // Pokud se nedokazu pripojit, logovat a zmenit stav
                        if (State != ConnectionState.Closed) State = ConnectionState.Closed;
                    }
                }

                if (token.IsCancellationRequested)
                {
                    break;
                }

                while (_client.IsConnected)
                {
                    // Aktualizovani tagu ve service
                    try
                    {
                        // Each cycle moves State to Fetching and back to Open, so
                        // ConnectionChanged fires twice per cycle.
                        State = ConnectionState.Fetching;
                        UpdateTags(token);
                        // The dispatcher round trip is skipped when nobody subscribes; handlers
                        // receive null as sender, not the service.
                        if (DataUpdated != null)
                        {
                            Application.Current?.Dispatcher.Invoke(() =>
                            {
                                DataUpdated?.Invoke(null, EventArgs.Empty);
                            });
                        }
                        State = ConnectionState.Open;
                    }
                    catch (Exception e)
                    {   // Pokud se neco nepovede pri aktualizaci tagu, pouze logovat a pokracovat
                        // A failing UpdateTags leaves State at Fetching, and the loop keeps
                        // polling while the client reports a connection.
                        Debug.WriteLine(e.Message);
                    }

                    if (token.IsCancellationRequested)
                        break;

                    // Delay a dalsi kolo cyklu
                    System.Threading.Tasks.Task.Delay(RequestDelay).Wait();
                }

                if (token.IsCancellationRequested)
                {
                    break;
                }

                // Delay pred dalsi pokus o pripojeni            
                System.Threading.Tasks.Task.Delay(ReconnectDelay).Wait();
            }
            while (IsEnabled);

            Debug.WriteLine("Quitting connection handler.");
        }

        protected void RaiseConnectionChanged()
        {
        }

        public abstract void Initialize();

        protected abstract void UpdateTags(CancellationToken ct);

        /// <summary>
        /// Returns true only for equal length and equal bytes; for example, [1,2] against [1,3]
        /// fails at index 1, and a null argument throws NullReferenceException.
        /// </summary>
        public static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            if (a1.Length != a2.Length)
                return false;

            for (int i = 0; i < a1.Length; i++)
                if (a1[i] != a2[i])
                    return false;

            return true;
        }
    }
}
