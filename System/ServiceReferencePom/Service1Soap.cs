namespace System.ServiceReferencePom {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ingreso.cz", ConfigurationName="ServiceReferencePom.Service1Soap")]
    public interface Service1Soap {

        [System.ServiceModel.OperationContractAttribute(Action="http://ingreso.cz/GetConnectionCategories", ReplyAction="*")]
        System.ServiceReferencePom.GetConnectionCategoriesResponse GetConnectionCategories(System.ServiceReferencePom.GetConnectionCategoriesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ingreso.cz/SearchConnection", ReplyAction="*")]
        System.ServiceReferencePom.SearchConnectionResponse SearchConnection(System.ServiceReferencePom.SearchConnectionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ingreso.cz/ViewConnectionInfo1", ReplyAction="*")]
        System.ServiceReferencePom.ViewConnectionInfo1Response ViewConnectionInfo1(System.ServiceReferencePom.ViewConnectionInfo1Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ingreso.cz/ViewConnectionInfo2", ReplyAction="*")]
        System.ServiceReferencePom.ViewConnectionInfo2Response ViewConnectionInfo2(System.ServiceReferencePom.ViewConnectionInfo2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ingreso.cz/StationTimeTable", ReplyAction="*")]
        System.ServiceReferencePom.StationTimeTableResponse StationTimeTable(System.ServiceReferencePom.StationTimeTableRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ingreso.cz/AgregatedTimetable", ReplyAction="*")]
        System.ServiceReferencePom.AgregatedTimetableResponse AgregatedTimetable(System.ServiceReferencePom.AgregatedTimetableRequest request);
    }
}
