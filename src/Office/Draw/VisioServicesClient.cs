namespace Nevron.Nov.Office.Draw {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    
    
    public enum SaveFileFormat {
        
        VDX,
        
        VSX,
        
        VTX,
        
        TIFF,
        
        PNG,
        
        BMP,
        
        EMF,
        
        JPEG,
        
        PDF,
        
        XPS,
        
        GIF,
        
        HTML,
        
        SVG,
        
        SWF,
        
        XAML,
        
        VSDX,
        
        VSTX,
        
        VSSX,
        
        VSDM,
        
        VSSM,
        
        VSTM,
    }
    
    public enum LoadFileFormat {
        
        VDX,
        
        VSD,
        
        VSX,
        
        VSS,
        
        VTX,
        
        VST,
        
        VDW,
        
        VSDX,
        
        VSTX,
        
        VSSX,
        
        VSDM,
        
        VSSM,
        
        VSTM,
    }
}

namespace Nevron.Draw.VisioService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XamarinStudio", "8.1.5.9")]
    public delegate void ConvertDataCompletedEventHandler(object sender, ConvertDataCompletedEventArgs e);
}
