/*
 * Holds the network endpoint, ports, status and version details of one device, with the names and
 * versions of its files. It also keeps a file table for display. UDC_Init must run once before
 * rows are added to that table.
 */
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Windows.Forms;
using System.Management;

namespace UDRCSystem
{
    public class UDClient
    {
        public IPEndPoint ip;
        public uint udp_port;
        public uint tcp_port;
        public bool flag_present = false;
        public List<bool> fileChecked;
        public double onLinePeriod;
        public string tpTime;
        public uint status_code;
        public List<string> devFileNameList = new List<string>();
        public List<string> devFileVerList = new List<string>();
        public string sw_ver;
        public string throughPut;
        public DataTable dtFileInfo = new DataTable();
        public bool devFileListNotMatch = false;
        public void UDC_Init()
        {
            // Adds six columns in order: a bool, four strings and an int. A second call throws,
            // because the column names would repeat.
            this.dtFileInfo.Columns.Add("选择", typeof(bool));
            this.dtFileInfo.Columns.Add("文件", typeof(string));
            this.dtFileInfo.Columns.Add("大小", typeof(string));
            this.dtFileInfo.Columns.Add("服务器版本", typeof(string));
            this.dtFileInfo.Columns.Add("设备端版本", typeof(string));
            this.dtFileInfo.Columns.Add("进度", typeof(int));
        }
    }
}
