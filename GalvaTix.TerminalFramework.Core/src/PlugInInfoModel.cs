/*
 * Holds the settings for one plug-in instance, including identity, product and trade fields, quote
 * and trade server endpoints and channel and group names, plug-in and view-model type names, and
 * default window placement. Every property is a plain get/set with no validation, so readers of
 * the model must check ranges themselves. Defaults come from the field initializers: a fresh ID, a
 * SlateGray brush, empty strings for most text, PlugInState.Original, IsInUse true,
 * SizeType.Fixed, NaN position and size, and WindowState.Normal.
 */
using GalvaTix.Framework.Core;
using System;
using System.Windows;
using System.Windows.Media;

namespace GalvaTix.TerminalFramework.Core {
    public class PlugInInfoModel : KeepAliveMarshalByRefObject {
        /// <summary>
        /// Each new instance gets its own GUID string, but the ID setter accepts any value,
        /// including null or one already used by another model.
        /// </summary>
        private string _id = Guid.NewGuid().ToString();
        private Brush _plugInView = Brushes.SlateGray;
        private string _plugInName = string.Empty;
        private string _product = string.Empty;
        private string _tradeType = string.Empty;
        private string _unit = string.Empty;
        private string _tradeDetailConfig = string.Empty;
        private string _tradeDetailQueryConfig = string.Empty;
        /// <summary>
        /// Both counts start at zero, and nothing here checks WarnSubNum against MaxSubNum.
        /// </summary>
        private int _maxSubNum = 0;
        private int _warnSubNum = 0;
        /// <summary>
        /// These fields have no initializer, so ProductFolder, ConfigFile and both server addresses
        /// are null until set, unlike the text fields above that start empty, and both ports start
        /// at zero.
        /// </summary>
        private string _productFolder;
        private string _configFile;
        private string _serverIPQuote;
        private string _serverIPTrade;
        private int _serverPortQuote;
        private int _serverPortTrade;
        private string _plugInTypeFullName = string.Empty;
        private PlugInState _plugInState = PlugInState.Original;
        private bool _useViewbox = false;
        private bool _isInUse = true;
        private SizeType _sizeType = SizeType.Fixed;
        /// <summary>
        /// NaN rather than zero is the unset value for position and size, so a test must use
        /// double.IsNaN, because NaN == NaN is false.
        /// </summary>
        private double _defaultLeft = Double.NaN;
        private double _defaultTop = Double.NaN;
        private double _defaultWidth = Double.NaN;
        private double _defaultHeight = Double.NaN;
        private WindowState _defaultWindowState = WindowState.Normal;

        public string ID {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// XML serialization skips the brush, so a deserialized model keeps the SlateGray default
        /// from the field initializer.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Brush PlugInView {
            get { return _plugInView; }
            set { _plugInView = value; }
        }

        public string PlugInName {
            get { return _plugInName; }
            set { _plugInName = value; }
        }

        public string Product {
            get { return _product; }
            set { _product = value; }
        }

        public string TradeType {
            get { return _tradeType; }
            set { _tradeType = value; }
        }

        public string Unit {
            get { return _unit; }
            set { _unit = value; }
        }

        public string TradeDetailConfig {
            get { return _tradeDetailConfig; }
            set { _tradeDetailConfig = value; }
        }

        public string TradeDetailQueryConfig {
            get { return _tradeDetailQueryConfig; }
            set { _tradeDetailQueryConfig = value; }
        }

        public int MaxSubNum {
            get { return _maxSubNum; }
            set { _maxSubNum = value; }
        }

        public int WarnSubNum {
            get { return _warnSubNum; }
            set { _warnSubNum = value; }
        }

        public string ProductFolder {
            get { return _productFolder; }
            set { _productFolder = value; }
        }

        public string ConfigFile {
            get { return _configFile; }
            set { _configFile = value; }
        }


        public string ServerIPQuote {
            get { return _serverIPQuote; }
            set { _serverIPQuote = value; }
        }

        public string ServerIPTrade {
            get { return _serverIPTrade; }
            set { _serverIPTrade = value; }
        }

        public int ServerPortQuote {
            get { return _serverPortQuote; }
            set { _serverPortQuote = value; }
        }

        public int ServerPortTrade {
            get { return _serverPortTrade; }
            set { _serverPortTrade = value; }
        }

        /// <summary>
        /// These four names and PlugInTypeViewModelFullName are auto-properties without
        /// initializers, so they start null rather than empty.
        /// </summary>
        public string QuoteChannelName { get; set; }

        public string TradeChannelName { get; set; }

        public string QuoteGroupName { get; set; }

        public string TradeGroupName { get; set; }

        public string PlugInTypeFullName {
            get { return _plugInTypeFullName; }
            set { _plugInTypeFullName = value; }
        }

        public string PlugInTypeViewModelFullName { get; set; }

        public PlugInState PlugInState {
            get { return _plugInState; }
            set { _plugInState = value; }
        }

        public bool UseViewbox {
            get { return _useViewbox; }
            set { _useViewbox = value; }
        }

        public bool IsInUse {
            get { return _isInUse; }
            set { _isInUse = value; }
        }

        public SizeType SizeType {
            get { return _sizeType; }
            set { _sizeType = value; }
        }

        public double DefaultLeft {
            get { return _defaultLeft; }
            set { _defaultLeft = value; }
        }

        public double DefaultTop {
            get { return _defaultTop; }
            set { _defaultTop = value; }
        }

        public double DefaultWidth {
            get { return _defaultWidth; }
            set { _defaultWidth = value; }
        }

        public double DefaultHeight {
            get { return _defaultHeight; }
            set { _defaultHeight = value; }
        }

        /// <summary>
        /// MDIChildStyle has no initializer, so it starts at the enum's default value.
        /// </summary>
        public MDIChildStyle MDIChildStyle { get; set; }

        public WindowState DefaultWindowState {
            get { return _defaultWindowState; }
            set { _defaultWindowState = value; }
        }
    }
}
