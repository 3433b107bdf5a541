/*
 * Database file path: the Data folder under the application's base directory.
 */
using System;

namespace HAMDiploma {
    static class DiplomaGRAGlobalFields {
        public static String CnStr = System.AppDomain.CurrentDomain.BaseDirectory + @"Data\" + "HamDiplomaDB.vdb5";
    }
}
