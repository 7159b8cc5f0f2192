namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public partial class TargetSimulationModuleSerializable : ImmutableObjectSerializable {
        
        private string nameField;
        
        private string compilerNameField;
        
        private bool modifiedAgainstInstallationField;
        
        private string targetBoardField;
        
        private TargetSimulationFileSettingsSerializable targetSimulationFileSettingsField;
        
        private InstructionSetArchitectureEnum instructionSetArchitectureField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string CompilerName {
            get {
                return this.compilerNameField;
            }
            set {
                this.compilerNameField = value;
            }
        }
        
        public bool ModifiedAgainstInstallation {
            get {
                return this.modifiedAgainstInstallationField;
            }
            set {
                this.modifiedAgainstInstallationField = value;
            }
        }
        
        public string TargetBoard {
            get {
                return this.targetBoardField;
            }
            set {
                this.targetBoardField = value;
            }
        }
        
        public TargetSimulationFileSettingsSerializable TargetSimulationFileSettings {
            get {
                return this.targetSimulationFileSettingsField;
            }
            set {
                this.targetSimulationFileSettingsField = value;
            }
        }
        
        public InstructionSetArchitectureEnum InstructionSetArchitecture {
            get {
                return this.instructionSetArchitectureField;
            }
            set {
                this.instructionSetArchitectureField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public partial class TargetSimulationFileSettingsSerializable : ImmutableObjectSerializable {
        
        private string mapFileExtensionField;
        
        private string debugFileExtensionField;
        
        public string MapFileExtension {
            get {
                return this.mapFileExtensionField;
            }
            set {
                this.mapFileExtensionField = value;
            }
        }
        
        public string DebugFileExtension {
            get {
                return this.debugFileExtensionField;
            }
            set {
                this.debugFileExtensionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public partial class TargetSoftwareSerializable : ImmutableObjectSerializable {
        
        private double baseStepSizeField;
        
        public double BaseStepSize {
            get {
                return this.baseStepSizeField;
            }
            set {
                this.baseStepSizeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public partial class ImportOptionsSerializable : ImmutableObjectSerializable {
        
        private string cCompilerOptionsField;
        
        public string CCompilerOptions {
            get {
                return this.cCompilerOptionsField;
            }
            set {
                this.cCompilerOptionsField = value;
            }
        }
    }
}
