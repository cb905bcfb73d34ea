using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using SwsRulesUI.Tools;

namespace SwsRulesUI.Models.Xsd {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd", IsNullable=false)]
    public partial class SwsRuleEditorConfig {
        
        private ActionTableForEditor[] actionTablesListForEditorField;
        
        private SwsRuleCategorySetting[] swsRuleCategoriesSettingsListField;
        
        private SwsRulesTypeSetting[] swsRulesTypeSettingListField;

        [XmlIgnore]
        public List<SwsActionSettings> SwsActionSettingsList { get; set; } = new List<SwsActionSettings>();

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public ActionTableForEditor[] ActionTablesListForEditor {
            get {
                return this.actionTablesListForEditorField;
            }
            set {
                this.actionTablesListForEditorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SwsRuleCategorySetting[] SwsRuleCategoriesSettingsList {
            get {
                return this.swsRuleCategoriesSettingsListField;
            }
            set {
                this.swsRuleCategoriesSettingsListField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SwsRulesTypeSetting[] SwsRulesTypeSettingList {
            get {
                return this.swsRulesTypeSettingListField;
            }
            set {
                this.swsRulesTypeSettingListField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd")]
    public partial class ActionTableForEditor {
        
        private string actionTableNameField;
        
        private SwsActionConstantNames[] allowableSwsActionsListInTableField;
        
        private ActionOfProcessSettings[] actionsOfProcessListInTableField;

        /// <remarks/>
        public string ActionTableName {
            get {
                return this.actionTableNameField;
            }
            set {
                this.actionTableNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("SwsActionConstantName", IsNullable=false)]
        public SwsActionConstantNames[] AllowableSwsActionsListInTable {
            get {
                return this.allowableSwsActionsListInTableField;
            }
            set {
                this.allowableSwsActionsListInTableField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public ActionOfProcessSettings[] ActionsOfProcessListInTable {
            get {
                return this.actionsOfProcessListInTableField;
            }
            set {
                this.actionsOfProcessListInTableField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd")]
    public partial class ActionOfProcessSettings {
        
        private string actionOfProcessUsersDisplayNameField;

        private System.Nullable<SwsRulesUI.Models.Xsd.PositionsInSwsActionBuffer> reqPositionInSwsActionBufferField;
        
        private System.Nullable<SwsRulesUI.Models.Xsd.PositionsInSwsActionBuffer> usePositionInSwsActionBufferField;

        /// <remarks/>
        public string ActionOfProcessUsersDisplayName {
            get {
                return this.actionOfProcessUsersDisplayNameField;
            }
            set {
                this.actionOfProcessUsersDisplayNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<SwsRulesUI.Models.Xsd.PositionsInSwsActionBuffer> ReqPositionInSwsActionBuffer {
            get {
                return this.reqPositionInSwsActionBufferField;
            }
            set {
                this.reqPositionInSwsActionBufferField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<SwsRulesUI.Models.Xsd.PositionsInSwsActionBuffer> UsePositionInSwsActionBuffer {
            get {
                return this.usePositionInSwsActionBufferField;
            }
            set {
                this.usePositionInSwsActionBufferField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd")]
    public partial class SwsPositionAndActionForRule {
        
        private SwsRulesUI.Models.Xsd.PositionsInSwsActionBuffer positionInSwsActionBufferField;
        
        private SwsActionConstantNames swsActionConstantNameField;
        
        private bool isAuditEnabledField;
        
        private ushort weightField;

        /// <remarks/>
        public SwsRulesUI.Models.Xsd.PositionsInSwsActionBuffer PositionInSwsActionBuffer {
            get {
                return this.positionInSwsActionBufferField;
            }
            set {
                this.positionInSwsActionBufferField = value;
            }
        }
        
        /// <remarks/>
        public SwsActionConstantNames SwsActionConstantName {
            get {
                return this.swsActionConstantNameField;
            }
            set {
                this.swsActionConstantNameField = value;
            }
        }
        
        /// <remarks/>
        public bool IsAuditEnabled {
            get {
                return this.isAuditEnabledField;
            }
            set {
                this.isAuditEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ushort Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd")]
    public partial class SwsRuleSettings {
        
        private string swsRulesTypeConstantNameField;
        
        private string objectNameField;
        
        private SwsPositionAndActionForRule[] swsPositionAndActionForRuleListField;

        [XmlIgnore]
        public int CountNotSwsDefaultActions { get; set; }

        [XmlIgnore]
        public Guid Id { get; set; } = Guid.NewGuid();

        /// <remarks/>
        public string SwsRulesTypeConstantName {
            get {
                return this.swsRulesTypeConstantNameField;
            }
            set {
                this.swsRulesTypeConstantNameField = value;
            }
        }
        
        /// <remarks/>
        public string ObjectName {
            get {
                return this.objectNameField;
            }
            set {
                this.objectNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SwsPositionAndActionForRule[] SwsPositionAndActionForRuleList {
            get {
                return this.swsPositionAndActionForRuleListField;
            }
            set {
                this.swsPositionAndActionForRuleListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd")]
    public partial class SwsRulesTypeSetting {

        private string swsRulesTypeConstantNameField;
        
        private SwsRuleCategories swsRuleCategoryField;
        
        private string actionsTableNameForEditorField;
        private string _swsRuleTypeUserDisplayName;

        /// <remarks/>
        public string SwsRulesTypeConstantName {
            get {
                return this.swsRulesTypeConstantNameField;
            }
            set {
                this.swsRulesTypeConstantNameField = value;
            }
        }
        
        /// <remarks/>
        public SwsRuleCategories SwsRuleCategory {
            get {
                return this.swsRuleCategoryField;
            }
            set {
                this.swsRuleCategoryField = value;
            }
        }
        
        /// <remarks/>
        public string ActionsTableNameForEditor {
            get {
                return this.actionsTableNameForEditorField;
            }
            set {
                this.actionsTableNameForEditorField = value;
            }
        }


        [XmlIgnore]
        public string SwsRuleTypeUsersDisplayName
            => string.IsNullOrEmpty(_swsRuleTypeUserDisplayName)
                ? _swsRuleTypeUserDisplayName = Properties.Resources.ResourceManager.GetStringOrName(SwsRulesTypeConstantName)
                : _swsRuleTypeUserDisplayName;
        
        
        
        [XmlIgnore]
        public ActionTableForEditor ActionTableForEditor { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd")]
    public partial class SwsRuleCategorySetting {
        
        private SwsRuleCategories swsRuleCategoryField;
        
        private bool isNeededObjectNameField;
        private string _swsRuleCategoryUsersDisplayName;

        /// <remarks/>
        public SwsRuleCategories SwsRuleCategory {
            get {
                return this.swsRuleCategoryField;
            }
            set {
                this.swsRuleCategoryField = value;
            }
        }
        
        /// <remarks/>
        public bool IsNeededObjectName {
            get {
                return this.isNeededObjectNameField;
            }
            set {
                this.isNeededObjectNameField = value;
            }
        }

        [XmlIgnore]
        public string SwsRuleCategoryUsersDisplayName
            => string.IsNullOrEmpty(_swsRuleCategoryUsersDisplayName)
                ? _swsRuleCategoryUsersDisplayName = Properties.Resources.ResourceManager.GetStringOrName(SwsRuleCategory.ToString())
                : _swsRuleCategoryUsersDisplayName;

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd", IsNullable=false)]
    public partial class SwsRulesConfig {
        
        private SwsRuleSettings[] swsRulesListField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SwsRuleSettings[] SwsRulesList {
            get {
                return this.swsRulesListField;
            }
            set {
                this.swsRulesListField = value;
            }
        }
    }
    
    
    /// <remarks/>
    public partial class SwsActionSettings {

        public SwsActionConstantNames SwsActionConstantName { get; set; }

        private string _swsActionUsersDisplayName;
        [XmlIgnore]
        public string SwsActionUsersDisplayName => 
        string.IsNullOrEmpty(_swsActionUsersDisplayName) 
                ? _swsActionUsersDisplayName = Properties.Resources.ResourceManager.GetStringOrName(SwsActionConstantName.ToString())
                : _swsActionUsersDisplayName;
    }

    /// <summary>
    /// Member names are the action constant names of SwsConstants. The order matters: a row
    /// offers the actions in this order and starts on the first one its table allows, so ALLOW
    /// comes first, as it does in every table of the editor config.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd")]
    public enum SwsActionConstantNames {
        
        /// <remarks/>
        C_SWS_ACTION_ALLOW,
        
        /// <remarks/>
        C_SWS_ACTION_DENY,
        
        /// <remarks/>
        C_SWS_ACTION_VIRTUALIZE,
        
        /// <remarks/>
        C_SWS_ACTION_TERMINATE,
        
        /// <remarks/>
        C_SWS_ACTION_NOTIFY
    }

    /// <summary>
    /// Member names are the buffer position constant names of SwsConstants (C_SWS_ACCESS_*).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd")]
    public enum PositionsInSwsActionBuffer {
        
        /// <remarks/>
        C_SWS_ACCESS_USE_FILE_CONTENT_READ,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_FILE_CONTENT_WRITE,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_FILE_ATTRIBUTES_READ,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_FILE_ATTRIBUTES_WRITE,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_FILE_EXT_ATTRIBUTES_READ,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_FILE_EXT_ATTRIBUTES_WRITE,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_FILE_EXECUTE,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_REG_SUBKEYS_LIST_READ,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_REG_VALUE_READ,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_REG_VALUE_WRITE,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_SECURITY_ATTRIBUTES_READ,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_SECURITY_ATTRIBUTES_WRITE,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_RENAME,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_DELETE,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_CREATE,
        
        /// <remarks/>
        C_SWS_ACCESS_USE_API_CALL,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_FILE_CONTENT_READ,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_FILE_CONTENT_WRITE,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_FILE_ATTRIBUTES_READ,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_FILE_ATTRIBUTES_WRITE,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_FILE_EXT_ATTRIBUTES_READ,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_FILE_EXT_ATTRIBUTES_WRITE,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_FILE_EXECUTE,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_REG_SUBKEYS_LIST_READ,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_REG_VALUE_READ,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_REG_VALUE_WRITE,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_SECURITY_ATTRIBUTES_READ,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_SECURITY_ATTRIBUTES_WRITE,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_RENAME,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_DELETE,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_CREATE,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_MAX_ALLOWED,
        
        /// <remarks/>
        C_SWS_ACCESS_REQ_NETWORK_CONNECTION
    }

    /// <summary>
    /// Categories of rule types; their display names are resources of the same names.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/SwsRulesAndSwsRuleEditorSchema.xsd")]
    public enum SwsRuleCategories {
        
        /// <remarks/>
        SwsRuleCategory_FileSystemAccess,
        
        /// <remarks/>
        SwsRuleCategory_RegistryAccess,
        
        /// <remarks/>
        SwsRuleCategory_NetworkActivity,
        
        /// <remarks/>
        SwsRuleCategory_WinApi_ControlOfServices,
        
        /// <remarks/>
        SwsRuleCategory_WinApi_DNS,
        
        /// <remarks/>
        SwsRuleCategory_WinApi_ICMP,
        
        /// <remarks/>
        SwsRuleCategory_WinApi_ProcessesAndThreads
    }
}
