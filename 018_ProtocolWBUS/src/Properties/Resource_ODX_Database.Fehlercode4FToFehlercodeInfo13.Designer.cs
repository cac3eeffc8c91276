namespace Protocol.WBUS.Properties {

    public partial class Resource_ODX_Database {

        public static string VALUE_Fehlercode_4F {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_4F", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_50 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_50", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_51 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_51", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_52 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_52", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_53 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_53", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_54 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_54", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_55 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_55", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_56 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_56", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_57 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_57", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_58 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_58", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_59 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_59", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_5A {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_5A", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_5B {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_5B", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_5C {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_5C", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_5D {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_5D", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_5E {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_5E", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_5F {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_5F", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_60 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_60", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_61 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_61", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_62 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_62", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_63 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_63", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_64 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_64", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_65 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_65", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_66 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_66", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_67 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_67", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_68 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_68", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_69 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_69", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_6A {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_6A", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_6B {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_6B", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_6C {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_6C", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_6D {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_6D", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_6E {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_6E", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_6F {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_6F", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_70 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_70", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_71 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_71", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_72 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_72", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_73 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_73", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_74 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_74", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_75 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_75", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_76 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_76", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_77 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_77", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_78 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_78", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_79 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_79", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_7A {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_7A", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_7B {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_7B", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_7C {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_7C", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_7D {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_7D", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_7E {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_7E", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_7F {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_7F", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_80 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_80", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_81 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_81", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_82 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_82", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_83 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_83", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_84 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_84", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_85 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_85", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_86 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_86", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_87 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_87", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_88 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_88", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_89 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_89", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_8A {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_8A", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_8B {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_8B", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_8C {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_8C", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_8D {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_8D", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_8E {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_8E", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_8F {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_8F", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_90 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_90", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_91 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_91", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_92 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_92", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_93 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_93", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_94 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_94", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_95 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_95", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_96 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_96", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_97 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_97", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_98 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_98", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_99 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_99", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_9A {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_9A", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_9B {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_9B", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_9C {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_9C", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_9D {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_9D", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_9E {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_9E", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_9F {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_9F", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_A0 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_A0", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_A1 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_A1", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_A2 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_A2", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_A3 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_A3", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_A4 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_A4", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_A5 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_A5", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_A6 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_A6", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_A7 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_A7", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_A8 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_A8", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_A9 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_A9", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_AA {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_AA", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_AB {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_AB", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_AC {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_AC", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_AD {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_AD", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_AE {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_AE", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_AF {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_AF", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_B0 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_B0", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_B1 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_B1", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_B2 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_B2", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_B3 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_B3", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_B4 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_B4", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_B5 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_B5", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_B6 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_B6", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_B7 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_B7", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_B8 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_B8", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_B9 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_B9", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_BA {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_BA", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_BB {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_BB", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_BC {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_BC", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_BD {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_BD", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_BE {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_BE", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_BF {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_BF", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_C0 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_C0", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_C1 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_C1", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_C2 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_C2", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_C3 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_C3", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_C4 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_C4", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_C5 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_C5", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_C6 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_C6", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_C7 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_C7", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_C8 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_C8", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_C9 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_C9", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_CA {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_CA", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_CB {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_CB", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_CC {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_CC", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_CD {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_CD", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_CE {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_CE", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_CF {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_CF", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_D0 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_D0", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_D1 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_D1", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_D2 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_D2", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_D3 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_D3", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_D4 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_D4", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_D5 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_D5", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_D6 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_D6", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_D7 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_D7", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_D8 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_D8", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_D9 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_D9", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_DA {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_DA", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_DB {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_DB", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_DC {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_DC", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_DD {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_DD", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_DE {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_DE", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_DF {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_DF", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_E0 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_E0", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_E1 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_E1", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_E2 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_E2", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_E3 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_E3", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_E4 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_E4", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_E5 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_E5", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_E6 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_E6", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_E7 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_E7", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_E8 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_E8", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_E9 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_E9", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_EA {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_EA", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_EB {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_EB", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_EC {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_EC", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_ED {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_ED", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_EE {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_EE", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_EF {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_EF", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_F0 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_F0", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_F1 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_F1", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_F2 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_F2", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_F3 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_F3", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_F4 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_F4", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_F5 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_F5", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_F6 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_F6", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_F7 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_F7", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_F8 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_F8", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_F9 {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_F9", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_FA {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_FA", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_FB {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_FB", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_FC {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_FC", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_FD {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_FD", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_FE {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_FE", resourceCulture);
            }
        }

        public static string VALUE_Fehlercode_FF {
            get {
                return ResourceManager.GetString("VALUE_Fehlercode_FF", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_00 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_00", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_01 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_01", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_02 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_02", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_03 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_03", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_04 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_04", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_05 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_05", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_06 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_06", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_07 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_07", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_08 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_08", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_09 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_09", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_0A {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_0A", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_0B {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_0B", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_0C {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_0C", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_0D {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_0D", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_0E {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_0E", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_0F {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_0F", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_10 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_10", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_11 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_11", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_12 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_12", resourceCulture);
            }
        }

        public static string VALUE_FehlercodeInfo_13 {
            get {
                return ResourceManager.GetString("VALUE_FehlercodeInfo_13", resourceCulture);
            }
        }
    }
}
