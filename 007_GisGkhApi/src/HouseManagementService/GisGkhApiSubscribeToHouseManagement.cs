namespace GisGkhApi.HouseManagementService {

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
  public partial class importHouseRSORequestApartmentHouseResidentialPremisesResidentialPremisesToUpdate : ResidentialPremisesUpdateRSOType {
    
    private string transportGUIDField;
    
    private string premisesGUIDField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0, Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public string TransportGUID {
      get {
        return this.transportGUIDField;
      }
      set {
        this.transportGUIDField = value;
        this.RaisePropertyChanged("TransportGUID");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string PremisesGUID {
      get {
        return this.premisesGUIDField;
      }
      set {
        this.premisesGUIDField = value;
        this.RaisePropertyChanged("PremisesGUID");
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
  public partial class importHouseRSORequestApartmentHouseResidentialPremisesLivingRoomToUpdate : RoomUpdateRSOType {
    
    private string transportGUIDField;
    
    private string livingRoomGUIDField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0, Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public string TransportGUID {
      get {
        return this.transportGUIDField;
      }
      set {
        this.transportGUIDField = value;
        this.RaisePropertyChanged("TransportGUID");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string LivingRoomGUID {
      get {
        return this.livingRoomGUIDField;
      }
      set {
        this.livingRoomGUIDField = value;
        this.RaisePropertyChanged("LivingRoomGUID");
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
  public partial class importHouseRSORequestLivingHouseBlocksBlockToUpdate : BlockUpdateRSOType {
    
    private string transportGUIDField;
    
    private string blockGUIDField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0, Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public string TransportGUID {
      get {
        return this.transportGUIDField;
      }
      set {
        this.transportGUIDField = value;
        this.RaisePropertyChanged("TransportGUID");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string BlockGUID {
      get {
        return this.blockGUIDField;
      }
      set {
        this.blockGUIDField = value;
        this.RaisePropertyChanged("BlockGUID");
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
  public partial class importHouseRSORequestLivingHouseBlocksLivingRoomToUpdate : RoomUpdateRSOType {
    
    private string transportGUIDField;
    
    private string livingRoomGUIDField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0, Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public string TransportGUID {
      get {
        return this.transportGUIDField;
      }
      set {
        this.transportGUIDField = value;
        this.RaisePropertyChanged("TransportGUID");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string LivingRoomGUID {
      get {
        return this.livingRoomGUIDField;
      }
      set {
        this.livingRoomGUIDField = value;
        this.RaisePropertyChanged("LivingRoomGUID");
      }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
  public partial class importHouseRSORequestLivingHouseLivingRoomToUpdate : RoomUpdateRSOType {
    
    private string transportGUIDField;
    
    private string livingRoomGUIDField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0, Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public string TransportGUID {
      get {
        return this.transportGUIDField;
      }
      set {
        this.transportGUIDField = value;
        this.RaisePropertyChanged("TransportGUID");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string LivingRoomGUID {
      get {
        return this.livingRoomGUIDField;
      }
      set {
        this.livingRoomGUIDField = value;
        this.RaisePropertyChanged("LivingRoomGUID");
      }
    }
  }
}
