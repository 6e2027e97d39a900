using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;

namespace GisGkhApi.RegOrgCommonService
{
    [GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public class nsiRef
    {
        
        private string codeField;

        private string gUIDField;

        private string nameField;

        [XmlElementAttribute(Order=0)]
        public string Code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        [XmlElementAttribute(Order=1)]
        public string GUID
        {
            get
            {
                return this.gUIDField;
            }
            set
            {
                this.gUIDField = value;
            }
        }

        [XmlElementAttribute(Order=2)]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-base/")]
    public class ForeignBranchType
    {
        
        private string fullNameField;

        private string shortNameField;

        private string nZAField;

        private string iNNField;

        private string kPPField;

        private string addressField;

        private string fIASHouseGuidField;

        private System.DateTime accreditationStartDateField;

        private System.DateTime accreditationEndDateField;

        private bool accreditationEndDateFieldSpecified;

        private string registrationCountryField;

        [XmlElementAttribute(Order=0)]
        public string FullName
        {
            get
            {
                return this.fullNameField;
            }
            set
            {
                this.fullNameField = value;
            }
        }

        [XmlElementAttribute(Order=1)]
        public string ShortName
        {
            get
            {
                return this.shortNameField;
            }
            set
            {
                this.shortNameField = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=2)]
        public string NZA
        {
            get
            {
                return this.nZAField;
            }
            set
            {
                this.nZAField = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=3)]
        public string INN
        {
            get
            {
                return this.iNNField;
            }
            set
            {
                this.iNNField = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=4)]
        public string KPP
        {
            get
            {
                return this.kPPField;
            }
            set
            {
                this.kPPField = value;
            }
        }

        [XmlElementAttribute(Order=5)]
        public string Address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        [XmlElementAttribute(Order=6)]
        public string FIASHouseGuid
        {
            get
            {
                return this.fIASHouseGuidField;
            }
            set
            {
                this.fIASHouseGuidField = value;
            }
        }

        [XmlElementAttribute(DataType="date", Order=7)]
        public System.DateTime AccreditationStartDate
        {
            get
            {
                return this.accreditationStartDateField;
            }
            set
            {
                this.accreditationStartDateField = value;
            }
        }

        [XmlElementAttribute(DataType="date", Order=8)]
        public System.DateTime AccreditationEndDate
        {
            get
            {
                return this.accreditationEndDateField;
            }
            set
            {
                this.accreditationEndDateField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool AccreditationEndDateSpecified
        {
            get
            {
                return this.accreditationEndDateFieldSpecified;
            }
            set
            {
                this.accreditationEndDateFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Order=9)]
        public string RegistrationCountry
        {
            get
            {
                return this.registrationCountryField;
            }
            set
            {
                this.registrationCountryField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-base/")]
    public class EntpsType
    {
        
        private string surnameField;

        private string firstNameField;

        private string patronymicField;

        private EntpsTypeSex sexField;

        private bool sexFieldSpecified;

        private string oGRNIPField;

        private System.DateTime stateRegistrationDateField;

        private bool stateRegistrationDateFieldSpecified;

        private string iNNField;

        [XmlElementAttribute(Order=0)]
        public string Surname
        {
            get
            {
                return this.surnameField;
            }
            set
            {
                this.surnameField = value;
            }
        }

        [XmlElementAttribute(Order=1)]
        public string FirstName
        {
            get
            {
                return this.firstNameField;
            }
            set
            {
                this.firstNameField = value;
            }
        }

        [XmlElementAttribute(Order=2)]
        public string Patronymic
        {
            get
            {
                return this.patronymicField;
            }
            set
            {
                this.patronymicField = value;
            }
        }

        [XmlElementAttribute(Order=3)]
        public EntpsTypeSex Sex
        {
            get
            {
                return this.sexField;
            }
            set
            {
                this.sexField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool SexSpecified
        {
            get
            {
                return this.sexFieldSpecified;
            }
            set
            {
                this.sexFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=4)]
        public string OGRNIP
        {
            get
            {
                return this.oGRNIPField;
            }
            set
            {
                this.oGRNIPField = value;
            }
        }

        [XmlElementAttribute(DataType="date", Order=5)]
        public System.DateTime StateRegistrationDate
        {
            get
            {
                return this.stateRegistrationDateField;
            }
            set
            {
                this.stateRegistrationDateField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool StateRegistrationDateSpecified
        {
            get
            {
                return this.stateRegistrationDateFieldSpecified;
            }
            set
            {
                this.stateRegistrationDateFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=6)]
        public string INN
        {
            get
            {
                return this.iNNField;
            }
            set
            {
                this.iNNField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-base/")]
    public class SubsidiaryType
    {
        
        private string fullNameField;

        private string shortNameField;

        private string oGRNField;

        private string iNNField;

        private string kPPField;

        private string oKOPFField;

        private string addressField;

        private string fIASHouseGuidField;

        private System.DateTime activityEndDateField;

        private bool activityEndDateFieldSpecified;

        private SubsidiaryTypeSourceName sourceNameField;

        [XmlElementAttribute(Order=0)]
        public string FullName
        {
            get
            {
                return this.fullNameField;
            }
            set
            {
                this.fullNameField = value;
            }
        }

        [XmlElementAttribute(Order=1)]
        public string ShortName
        {
            get
            {
                return this.shortNameField;
            }
            set
            {
                this.shortNameField = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=2)]
        public string OGRN
        {
            get
            {
                return this.oGRNField;
            }
            set
            {
                this.oGRNField = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=3)]
        public string INN
        {
            get
            {
                return this.iNNField;
            }
            set
            {
                this.iNNField = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=4)]
        public string KPP
        {
            get
            {
                return this.kPPField;
            }
            set
            {
                this.kPPField = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=5)]
        public string OKOPF
        {
            get
            {
                return this.oKOPFField;
            }
            set
            {
                this.oKOPFField = value;
            }
        }

        [XmlElementAttribute(Order=6)]
        public string Address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        [XmlElementAttribute(Order=7)]
        public string FIASHouseGuid
        {
            get
            {
                return this.fIASHouseGuidField;
            }
            set
            {
                this.fIASHouseGuidField = value;
            }
        }

        [XmlElementAttribute(DataType="date", Order=8)]
        public System.DateTime ActivityEndDate
        {
            get
            {
                return this.activityEndDateField;
            }
            set
            {
                this.activityEndDateField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool ActivityEndDateSpecified
        {
            get
            {
                return this.activityEndDateFieldSpecified;
            }
            set
            {
                this.activityEndDateFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Order=9)]
        public SubsidiaryTypeSourceName SourceName
        {
            get
            {
                return this.sourceNameField;
            }
            set
            {
                this.sourceNameField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-base/")]
    public class LegalType
    {
        
        private string shortNameField;

        private string fullNameField;

        private string commercialNameField;

        private string oGRNField;

        private System.DateTime stateRegistrationDateField;

        private bool stateRegistrationDateFieldSpecified;

        private string iNNField;

        private string kPPField;

        private string oKOPFField;

        private string addressField;

        private string fIASHouseGuidField;

        private System.DateTime activityEndDateField;

        private bool activityEndDateFieldSpecified;

        [XmlElementAttribute(Order=0)]
        public string ShortName
        {
            get
            {
                return this.shortNameField;
            }
            set
            {
                this.shortNameField = value;
            }
        }

        [XmlElementAttribute(Order=1)]
        public string FullName
        {
            get
            {
                return this.fullNameField;
            }
            set
            {
                this.fullNameField = value;
            }
        }

        [XmlElementAttribute(Order=2)]
        public string CommercialName
        {
            get
            {
                return this.commercialNameField;
            }
            set
            {
                this.commercialNameField = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=3)]
        public string OGRN
        {
            get
            {
                return this.oGRNField;
            }
            set
            {
                this.oGRNField = value;
            }
        }

        [XmlElementAttribute(DataType="date", Order=4)]
        public System.DateTime StateRegistrationDate
        {
            get
            {
                return this.stateRegistrationDateField;
            }
            set
            {
                this.stateRegistrationDateField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool StateRegistrationDateSpecified
        {
            get
            {
                return this.stateRegistrationDateFieldSpecified;
            }
            set
            {
                this.stateRegistrationDateFieldSpecified = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=5)]
        public string INN
        {
            get
            {
                return this.iNNField;
            }
            set
            {
                this.iNNField = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=6)]
        public string KPP
        {
            get
            {
                return this.kPPField;
            }
            set
            {
                this.kPPField = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=7)]
        public string OKOPF
        {
            get
            {
                return this.oKOPFField;
            }
            set
            {
                this.oKOPFField = value;
            }
        }

        [XmlElementAttribute(Order=8)]
        public string Address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        [XmlElementAttribute(Order=9)]
        public string FIASHouseGuid
        {
            get
            {
                return this.fIASHouseGuidField;
            }
            set
            {
                this.fIASHouseGuidField = value;
            }
        }

        [XmlElementAttribute(DataType="date", Order=10)]
        public System.DateTime ActivityEndDate
        {
            get
            {
                return this.activityEndDateField;
            }
            set
            {
                this.activityEndDateField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool ActivityEndDateSpecified
        {
            get
            {
                return this.activityEndDateFieldSpecified;
            }
            set
            {
                this.activityEndDateFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/")]
    public class exportOrgRegistryResultType
    {
        
        private string orgRootEntityGUIDField;

        private exportOrgRegistryResultTypeOrgVersion orgVersionField;

        private string orgPPAGUIDField;

        private nsiRef[] organizationRolesField;

        private bool isRegisteredField;

        private bool isRegisteredFieldSpecified;
        public exportOrgRegistryResultType(){
            isRegisteredField = true;
        }
        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-base/", Order=0)]
        public string orgRootEntityGUID
        {
            get
            {
                return this.orgRootEntityGUIDField;
            }
            set
            {
                this.orgRootEntityGUIDField = value;
            }
        }

        [XmlElementAttribute(Order=1)]
        public exportOrgRegistryResultTypeOrgVersion OrgVersion
        {
            get
            {
                return this.orgVersionField;
            }
            set
            {
                this.orgVersionField = value;
            }
        }

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=2)]
        public string orgPPAGUID
        {
            get
            {
                return this.orgPPAGUIDField;
            }
            set
            {
                this.orgPPAGUIDField = value;
            }
        }

        [XmlElementAttribute("organizationRoles", Order=3)]
        public nsiRef[] organizationRoles
        {
            get
            {
                return this.organizationRolesField;
            }
            set
            {
                this.organizationRolesField = value;
            }
        }

        [XmlElementAttribute(Order=4)]
        public bool isRegistered
        {
            get
            {
                return this.isRegisteredField;
            }
            set
            {
                this.isRegisteredField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool isRegisteredSpecified
        {
            get
            {
                return this.isRegisteredFieldSpecified;
            }
            set
            {
                this.isRegisteredFieldSpecified = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/")]
    public class exportOrgRegistryResultTypeOrgVersion
    {
        
        private string orgVersionGUIDField;

        private System.DateTime lastEditingDateField;

        private bool isActualField;

        private object itemField;

        private exportOrgRegistryResultTypeOrgVersionRegistryOrganizationStatus registryOrganizationStatusField;

        private bool registryOrganizationStatusFieldSpecified;

        [XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-base/", Order=0)]
        public string orgVersionGUID
        {
            get
            {
                return this.orgVersionGUIDField;
            }
            set
            {
                this.orgVersionGUIDField = value;
            }
        }

        [XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime lastEditingDate
        {
            get
            {
                return this.lastEditingDateField;
            }
            set
            {
                this.lastEditingDateField = value;
            }
        }

        [XmlElementAttribute(Order=2)]
        public bool IsActual
        {
            get
            {
                return this.isActualField;
            }
            set
            {
                this.isActualField = value;
            }
        }

        [XmlElementAttribute("Entrp", typeof(EntpsType), Order=3)]
        [XmlElementAttribute("ForeignBranch", typeof(ForeignBranchType), Order=3)]
        [XmlElementAttribute("Legal", typeof(LegalType), Order=3)]
        [XmlElementAttribute("Subsidiary", typeof(exportOrgRegistryResultTypeOrgVersionSubsidiary), Order=3)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        [XmlElementAttribute(Order=4)]
        public exportOrgRegistryResultTypeOrgVersionRegistryOrganizationStatus registryOrganizationStatus
        {
            get
            {
                return this.registryOrganizationStatusField;
            }
            set
            {
                this.registryOrganizationStatusField = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool registryOrganizationStatusSpecified
        {
            get
            {
                return this.registryOrganizationStatusFieldSpecified;
            }
            set
            {
                this.registryOrganizationStatusFieldSpecified = value;
            }
        }
    }
}
