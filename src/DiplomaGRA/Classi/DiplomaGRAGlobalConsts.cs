/*
 * Holds two string constants: a log file name and the licence notice that MainWindow passes to the
 * About dialog.
 */
using System;

namespace DiplomaGRA.Classi
{
    class DiplomaGRAGlobalConsts
    {
        public const String NOMEFILELOG = "DiplomaGRA.log";
        public const String INFOCREDIT = "Il software Gestionale denominato DiplomaGRA è \r\nconcesso in licenza d'uso per il solo esclusivo utilizzo su questo terminale";
    }
}
