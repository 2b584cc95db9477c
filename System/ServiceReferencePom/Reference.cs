namespace System.ServiceReferencePom {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetConnectionCategoriesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetConnectionCategoriesResponse", Namespace="http://ingreso.cz", Order=0)]
        public System.ServiceReferencePom.GetConnectionCategoriesResponseBody Body;
        
        public GetConnectionCategoriesResponse() {
        }
        
        public GetConnectionCategoriesResponse(System.ServiceReferencePom.GetConnectionCategoriesResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ingreso.cz")]
    public class GetConnectionCategoriesResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.ServiceReferencePom.cGCResult GetConnectionCategoriesResult;
        
        public GetConnectionCategoriesResponseBody() {
        }
        
        public GetConnectionCategoriesResponseBody(System.ServiceReferencePom.cGCResult GetConnectionCategoriesResult) {
            this.GetConnectionCategoriesResult = GetConnectionCategoriesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SearchConnectionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SearchConnection", Namespace="http://ingreso.cz", Order=0)]
        public System.ServiceReferencePom.SearchConnectionRequestBody Body;
        
        public SearchConnectionRequest() {
        }
        
        public SearchConnectionRequest(System.ServiceReferencePom.SearchConnectionRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ingreso.cz")]
    public class SearchConnectionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.ServiceReferencePom.cSCParam param;
        
        public SearchConnectionRequestBody() {
        }
        
        public SearchConnectionRequestBody(System.ServiceReferencePom.cSCParam param) {
            this.param = param;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SearchConnectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SearchConnectionResponse", Namespace="http://ingreso.cz", Order=0)]
        public System.ServiceReferencePom.SearchConnectionResponseBody Body;
        
        public SearchConnectionResponse() {
        }
        
        public SearchConnectionResponse(System.ServiceReferencePom.SearchConnectionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ingreso.cz")]
    public class SearchConnectionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.ServiceReferencePom.cSCResult SearchConnectionResult;
        
        public SearchConnectionResponseBody() {
        }
        
        public SearchConnectionResponseBody(System.ServiceReferencePom.cSCResult SearchConnectionResult) {
            this.SearchConnectionResult = SearchConnectionResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ViewConnectionInfo1Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ViewConnectionInfo1", Namespace="http://ingreso.cz", Order=0)]
        public System.ServiceReferencePom.ViewConnectionInfo1RequestBody Body;
        
        public ViewConnectionInfo1Request() {
        }
        
        public ViewConnectionInfo1Request(System.ServiceReferencePom.ViewConnectionInfo1RequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ingreso.cz")]
    public class ViewConnectionInfo1RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.ServiceReferencePom.cVC1Param param;
        
        public ViewConnectionInfo1RequestBody() {
        }
        
        public ViewConnectionInfo1RequestBody(System.ServiceReferencePom.cVC1Param param) {
            this.param = param;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ViewConnectionInfo1Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ViewConnectionInfo1Response", Namespace="http://ingreso.cz", Order=0)]
        public System.ServiceReferencePom.ViewConnectionInfo1ResponseBody Body;
        
        public ViewConnectionInfo1Response() {
        }
        
        public ViewConnectionInfo1Response(System.ServiceReferencePom.ViewConnectionInfo1ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ingreso.cz")]
    public class ViewConnectionInfo1ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.ServiceReferencePom.cVC1Result ViewConnectionInfo1Result;
        
        public ViewConnectionInfo1ResponseBody() {
        }
        
        public ViewConnectionInfo1ResponseBody(System.ServiceReferencePom.cVC1Result ViewConnectionInfo1Result) {
            this.ViewConnectionInfo1Result = ViewConnectionInfo1Result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ViewConnectionInfo2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ViewConnectionInfo2", Namespace="http://ingreso.cz", Order=0)]
        public System.ServiceReferencePom.ViewConnectionInfo2RequestBody Body;
        
        public ViewConnectionInfo2Request() {
        }
        
        public ViewConnectionInfo2Request(System.ServiceReferencePom.ViewConnectionInfo2RequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ingreso.cz")]
    public class ViewConnectionInfo2RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.ServiceReferencePom.cVC2Param param;
        
        public ViewConnectionInfo2RequestBody() {
        }
        
        public ViewConnectionInfo2RequestBody(System.ServiceReferencePom.cVC2Param param) {
            this.param = param;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ViewConnectionInfo2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ViewConnectionInfo2Response", Namespace="http://ingreso.cz", Order=0)]
        public System.ServiceReferencePom.ViewConnectionInfo2ResponseBody Body;
        
        public ViewConnectionInfo2Response() {
        }
        
        public ViewConnectionInfo2Response(System.ServiceReferencePom.ViewConnectionInfo2ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ingreso.cz")]
    public class ViewConnectionInfo2ResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.ServiceReferencePom.cVC2Result ViewConnectionInfo2Result;
        
        public ViewConnectionInfo2ResponseBody() {
        }
        
        public ViewConnectionInfo2ResponseBody(System.ServiceReferencePom.cVC2Result ViewConnectionInfo2Result) {
            this.ViewConnectionInfo2Result = ViewConnectionInfo2Result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class StationTimeTableRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StationTimeTable", Namespace="http://ingreso.cz", Order=0)]
        public System.ServiceReferencePom.StationTimeTableRequestBody Body;
        
        public StationTimeTableRequest() {
        }
        
        public StationTimeTableRequest(System.ServiceReferencePom.StationTimeTableRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ingreso.cz")]
    public class StationTimeTableRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.ServiceReferencePom.cSTParam param;
        
        public StationTimeTableRequestBody() {
        }
        
        public StationTimeTableRequestBody(System.ServiceReferencePom.cSTParam param) {
            this.param = param;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class StationTimeTableResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StationTimeTableResponse", Namespace="http://ingreso.cz", Order=0)]
        public System.ServiceReferencePom.StationTimeTableResponseBody Body;
        
        public StationTimeTableResponse() {
        }
        
        public StationTimeTableResponse(System.ServiceReferencePom.StationTimeTableResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ingreso.cz")]
    public class StationTimeTableResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.ServiceReferencePom.cSTResult StationTimeTableResult;
        
        public StationTimeTableResponseBody() {
        }
        
        public StationTimeTableResponseBody(System.ServiceReferencePom.cSTResult StationTimeTableResult) {
            this.StationTimeTableResult = StationTimeTableResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AgregatedTimetableRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AgregatedTimetable", Namespace="http://ingreso.cz", Order=0)]
        public System.ServiceReferencePom.AgregatedTimetableRequestBody Body;
        
        public AgregatedTimetableRequest() {
        }
        
        public AgregatedTimetableRequest(System.ServiceReferencePom.AgregatedTimetableRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ingreso.cz")]
    public class AgregatedTimetableRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.ServiceReferencePom.cATParam param;
        
        public AgregatedTimetableRequestBody() {
        }
        
        public AgregatedTimetableRequestBody(System.ServiceReferencePom.cATParam param) {
            this.param = param;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AgregatedTimetableResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AgregatedTimetableResponse", Namespace="http://ingreso.cz", Order=0)]
        public System.ServiceReferencePom.AgregatedTimetableResponseBody Body;
        
        public AgregatedTimetableResponse() {
        }
        
        public AgregatedTimetableResponse(System.ServiceReferencePom.AgregatedTimetableResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ingreso.cz")]
    public class AgregatedTimetableResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public System.ServiceReferencePom.cATResult AgregatedTimetableResult;
        
        public AgregatedTimetableResponseBody() {
        }
        
        public AgregatedTimetableResponseBody(System.ServiceReferencePom.cATResult AgregatedTimetableResult) {
            this.AgregatedTimetableResult = AgregatedTimetableResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class Service1SoapClient : System.ServiceModel.ClientBase<System.ServiceReferencePom.Service1Soap>, System.ServiceReferencePom.Service1Soap {
        
        public Service1SoapClient() {
        }
        
        public Service1SoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Service1SoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1SoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Service1SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.ServiceReferencePom.GetConnectionCategoriesResponse System.ServiceReferencePom.Service1Soap.GetConnectionCategories(System.ServiceReferencePom.GetConnectionCategoriesRequest request) {
            return base.Channel.GetConnectionCategories(request);
        }
        
        public System.ServiceReferencePom.cGCResult GetConnectionCategories(System.ServiceReferencePom.cGCParam param) {
            System.ServiceReferencePom.GetConnectionCategoriesRequest inValue = new System.ServiceReferencePom.GetConnectionCategoriesRequest();
            inValue.Body = new System.ServiceReferencePom.GetConnectionCategoriesRequestBody();
            inValue.Body.param = param;
            System.ServiceReferencePom.GetConnectionCategoriesResponse retVal = ((System.ServiceReferencePom.Service1Soap)(this)).GetConnectionCategories(inValue);
            return retVal.Body.GetConnectionCategoriesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.ServiceReferencePom.SearchConnectionResponse System.ServiceReferencePom.Service1Soap.SearchConnection(System.ServiceReferencePom.SearchConnectionRequest request) {
            return base.Channel.SearchConnection(request);
        }
        
        public System.ServiceReferencePom.cSCResult SearchConnection(System.ServiceReferencePom.cSCParam param) {
            System.ServiceReferencePom.SearchConnectionRequest inValue = new System.ServiceReferencePom.SearchConnectionRequest();
            inValue.Body = new System.ServiceReferencePom.SearchConnectionRequestBody();
            inValue.Body.param = param;
            System.ServiceReferencePom.SearchConnectionResponse retVal = ((System.ServiceReferencePom.Service1Soap)(this)).SearchConnection(inValue);
            return retVal.Body.SearchConnectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.ServiceReferencePom.ViewConnectionInfo1Response System.ServiceReferencePom.Service1Soap.ViewConnectionInfo1(System.ServiceReferencePom.ViewConnectionInfo1Request request) {
            return base.Channel.ViewConnectionInfo1(request);
        }
        
        public System.ServiceReferencePom.cVC1Result ViewConnectionInfo1(System.ServiceReferencePom.cVC1Param param) {
            System.ServiceReferencePom.ViewConnectionInfo1Request inValue = new System.ServiceReferencePom.ViewConnectionInfo1Request();
            inValue.Body = new System.ServiceReferencePom.ViewConnectionInfo1RequestBody();
            inValue.Body.param = param;
            System.ServiceReferencePom.ViewConnectionInfo1Response retVal = ((System.ServiceReferencePom.Service1Soap)(this)).ViewConnectionInfo1(inValue);
            return retVal.Body.ViewConnectionInfo1Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.ServiceReferencePom.ViewConnectionInfo2Response System.ServiceReferencePom.Service1Soap.ViewConnectionInfo2(System.ServiceReferencePom.ViewConnectionInfo2Request request) {
            return base.Channel.ViewConnectionInfo2(request);
        }
        
        public System.ServiceReferencePom.cVC2Result ViewConnectionInfo2(System.ServiceReferencePom.cVC2Param param) {
            System.ServiceReferencePom.ViewConnectionInfo2Request inValue = new System.ServiceReferencePom.ViewConnectionInfo2Request();
            inValue.Body = new System.ServiceReferencePom.ViewConnectionInfo2RequestBody();
            inValue.Body.param = param;
            System.ServiceReferencePom.ViewConnectionInfo2Response retVal = ((System.ServiceReferencePom.Service1Soap)(this)).ViewConnectionInfo2(inValue);
            return retVal.Body.ViewConnectionInfo2Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.ServiceReferencePom.StationTimeTableResponse System.ServiceReferencePom.Service1Soap.StationTimeTable(System.ServiceReferencePom.StationTimeTableRequest request) {
            return base.Channel.StationTimeTable(request);
        }
        
        public System.ServiceReferencePom.cSTResult StationTimeTable(System.ServiceReferencePom.cSTParam param) {
            System.ServiceReferencePom.StationTimeTableRequest inValue = new System.ServiceReferencePom.StationTimeTableRequest();
            inValue.Body = new System.ServiceReferencePom.StationTimeTableRequestBody();
            inValue.Body.param = param;
            System.ServiceReferencePom.StationTimeTableResponse retVal = ((System.ServiceReferencePom.Service1Soap)(this)).StationTimeTable(inValue);
            return retVal.Body.StationTimeTableResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.ServiceReferencePom.AgregatedTimetableResponse System.ServiceReferencePom.Service1Soap.AgregatedTimetable(System.ServiceReferencePom.AgregatedTimetableRequest request) {
            return base.Channel.AgregatedTimetable(request);
        }
        
        public System.ServiceReferencePom.cATResult AgregatedTimetable(System.ServiceReferencePom.cATParam param) {
            System.ServiceReferencePom.AgregatedTimetableRequest inValue = new System.ServiceReferencePom.AgregatedTimetableRequest();
            inValue.Body = new System.ServiceReferencePom.AgregatedTimetableRequestBody();
            inValue.Body.param = param;
            System.ServiceReferencePom.AgregatedTimetableResponse retVal = ((System.ServiceReferencePom.Service1Soap)(this)).AgregatedTimetable(inValue);
            return retVal.Body.AgregatedTimetableResult;
        }
    }
}
