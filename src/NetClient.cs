/*
 * Connects a Unity client to a server through the low-level NetworkTransport API and exchanges
 * NetMsg objects serialized with BinaryFormatter. Init must run first: it creates the host,
 * connects to the address typed in ip_text, and sets isStarted, which gates the per-frame pump.
 * Each frame, Update takes one event from the transport. Data events are deserialized through a
 * binder that admits only NetMsg subtypes, then routed by OP to handlers that write to debug_text.
 * SendToServer reuses the hostId and connectionId set by Init and sends on the reliable channel.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class NetClient : MonoBehaviour
{
    /// <summary>
    /// Channel id returned by AddChannel in Init; every SendToServer call uses it.
    /// </summary>
    private byte reliableChannel;
    /// <summary>
    /// Set by Connect in Init and used as the target in SendToServer; UpdateMessagePump declares a
    /// local of the same name that hides it.
    /// </summary>
    private int connectionId;
    private byte error;
    private const int MAX_USER = 100;
    private const int PORT = 26000;
    private const int BYTE_SIZE = 1024;

    public InputField ip_text;

    public Text debug_text;

    private string server_ip;

    /// <summary>
    /// Becomes true only when Connect reports no error, and Shutdown clears it, so the pump does
    /// nothing before a successful Init or after shutdown.
    /// </summary>
    private bool isStarted=false;
    private int hostId;
    private void Start()
    {
        // Keeps this object, and with it the connection state and pumping, alive across scene
        // loads.
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        UpdateMessagePump();
    }

    public void Init()
    {
        NetworkTransport.Init();
        ConnectionConfig cc = new ConnectionConfig();
        reliableChannel=cc.AddChannel(QosType.Reliable);

        // MAX_USER caps how many connections this host can hold.
        HostTopology topology = new HostTopology(cc, MAX_USER);
        server_ip =ip_text.text;

        // Port 0 lets the transport choose a local port; the server's PORT is used only in
        // Connect.
        hostId = NetworkTransport.AddHost(topology, 0);
        connectionId = NetworkTransport.Connect(hostId, server_ip, PORT, 0, out error);
        // An Ok result only means the request was queued; the real outcome arrives later in the
        // pump as a ConnectEvent or DisconnectEvent.
        if (error != (byte)NetworkError.Ok)
        {
            Debug.Log($"Cannot connect on {server_ip}: {(NetworkError)error}");
            debug_text.text = "connection failed";
            return;
        }
        Debug.Log($"Attempting to connect on {server_ip}...");
        isStarted = true;

    }
    public void Shutdown()
    {
        isStarted = false;
        NetworkTransport.Shutdown();
    }

    public void UpdateMessagePump()
    {
        if (!isStarted)
        {
            return;
        }
        int rechostId;
        int connectionId;
        int channelId;
        // Receive copies at most BYTE_SIZE bytes, and datasize gets the actual length.
        byte[] recBuffer = new byte[BYTE_SIZE];
        int datasize;
        byte error;
        NetworkEventType type = NetworkTransport.Receive(out rechostId, out connectionId, out channelId, recBuffer, BYTE_SIZE, out datasize, out error);

        switch(type)
        {
            // Default shares the Nothing branch, so any unhandled event type is ignored.
            default:
            case NetworkEventType.Nothing:
                break;
            case NetworkEventType.ConnectEvent:
                Debug.Log("Connected to the server");
                debug_text.text="connected";
                break;
            case NetworkEventType.DisconnectEvent:
                Debug.Log("Disconnected from the server");
                debug_text.text = "disconnected";
                break;
            case NetworkEventType.DataEvent:
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new NetMsgBinder();
                MemoryStream ms = new MemoryStream(recBuffer);
                // The binder throws SerializationException for any type in the stream that does
                // not derive from NetMsg.
                NetMsg msg = (NetMsg)formatter.Deserialize(ms);

                OnData(connectionId, channelId, rechostId, msg);
                break;
        }
    }

    private void OnData(int cnnId, int channelId, int recHostID, NetMsg msg)
    {
        // OP values other than None and MobilePosition match no case and are dropped.
        switch (msg.OP)
        {
            case NetOP.None:
                Debug.Log("unespected NetOperationCode");
                break;
            case NetOP.MobilePosition:
                // The cast assumes that a message tagged MobilePosition is a Net_MobilePosition;
                // any other type throws InvalidCastException.
                MobilePosition(cnnId, channelId, recHostID, (Net_MobilePosition)msg);
                break;
        }
    }

    private void MobilePosition(int cnnId, int channelId, int recHostId, Net_MobilePosition pos)
    {
        Debug.Log($"{pos.Stringa1} ,{pos.Stringa2} ,{pos.Stringa3} ,{pos.Int1} ,{pos.Float1}");

        debug_text.text = pos.Stringa1 +", " + pos.Stringa2+ ", " + pos.Stringa3;
    }

    public void SendToServer(NetMsg msg)
    {
        // The MemoryStream wraps a fixed array, so Serialize throws if the message needs more than
        // 1024 bytes, and the full buffer is sent whatever the serialized length.
        byte[] buffer = new byte[BYTE_SIZE];
        BinaryFormatter formatter = new BinaryFormatter();
        MemoryStream ms = new MemoryStream(buffer);
        formatter.Serialize(ms,msg);

        NetworkTransport.Send(hostId, connectionId, reliableChannel, buffer, BYTE_SIZE, out error);
    }

    public void TESTFUNCTIONMOBILECLIENTPOSITION()
    {
        Net_MobilePosition position = new Net_MobilePosition();
        position.Stringa1 = "Camera_pos_X";
        position.Stringa2 = "Camera_pos_Y";
        position.Stringa3 = "Camera_pos_Z";
        position.Int1 = 100;
        position.Float1 = 10.5f;
       
        SendToServer(position);
    }

    private sealed class NetMsgBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Type.GetType returns null when the name cannot be resolved, which leads to the
            // exception below.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type != null && typeof(NetMsg).IsAssignableFrom(type))
            {
                return type;
            }
            throw new SerializationException("Unexpected message type: " + typeName);
        }
    }

}
