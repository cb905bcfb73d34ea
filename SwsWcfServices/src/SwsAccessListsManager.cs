/*
 * Adds programs to the black, white and gray access lists and queries or removes them, keyed by
 * the executable's hash. Before any add, the file on disk is hashed again, and the stored record
 * is written only if both value and hash type match what the caller sent; a mismatch throws.
 * Blacklisting also takes the program off the white list and skips programs whose file signature
 * verifies, whose chain builds and whose signer is one of a fixed set of names. Lookups and
 * deletions go straight to the database layer.
 */
using Microsoft.Extensions.Logging.Abstractions;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsCommon.Interfaces;
using SwsConstantsCLI;
using SwsWcfServices.DataContracts;
using SwsWcfServices.DBModels;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices
{
    public class SwsAccessListsManager : ISwsAccessListsManager
    {
        protected readonly ISwsDbAccessLists SwsDbAccessLists;
        protected readonly ISwsFileHasher _swsFileHasher;

        public SwsAccessListsManager(ISwsDbAccessLists _swsDbAccessLists, ISwsFileHasher swsFileHasher)
        {
            SwsDbAccessLists = _swsDbAccessLists;
            _swsFileHasher = swsFileHasher;
        }

        /// <summary>
        /// The white-list entry is removed before the signature check, so a program that turns out
        /// to be vendor-signed ends up in neither list.
        /// </summary>
        public void AddProgramInBlackAccessList(string executablePath, byte[] executableHashValue, SwsSupportedHashTypes executableHashType, bool byAutoAnalyze)
        {
            var calculatedHash = _swsFileHasher.CalculateHashForFile(executablePath);
            // SequenceEqual throws ArgumentNullException when the caller's hash is null, before
            // the type is compared.
            if (calculatedHash.HashValue.SequenceEqual(executableHashValue)
                && (calculatedHash.Type == executableHashType))
            {
                SwsDbAccessLists.DeleteProgramFromList(executableHashValue, SwsAccessListTypes.WhiteList);
                var isCyrelioProgram = false;
                try
                {
                    // Throws when the file has no Authenticode signature; the empty catch then
                    // leaves the flag false.
                    var certificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(executablePath));
                    // The file's own signature is verified too: a signature block copied onto a
                    // changed file does not verify, and the program is blocked.
                    var fileTrust = new SwsExeTrustLevelItem { wszExecutablePath = executablePath };
                    SwsNative.WinVerifyTrustWrapper(fileTrust);
                    bool isChainValid;
                    using (var chain = new X509Chain())
                    {
                        isChainValid = chain.Build(certificate);
                    }
                    // The signer's name (the subject's common name, unquoted) must equal one of the
                    // vendor's names; any one match together with a verified file and a valid chain
                    // is enough.
                    var signerName = certificate.GetNameInfo(X509NameType.SimpleName, false);
                    if (isChainValid && fileTrust.TrustLevel == SwsTrustLevels.Trusted && (signerName == "Example Vendor" 
                        || signerName == "Example Vendor LLC" 
                        || signerName == "OOO \"Sample Labs\"" 
                        || signerName == "ООО \"ОБРАЗЦОВЫЕ ЛАБОРАТОРИИ\"")) 
                        isCyrelioProgram = true;
                }
                catch
                {
                }

                // Any failure in the checks above, such as an unsigned file or an unreadable
                // certificate, lands here with the flag false, so the program is blacklisted.
                if (!isCyrelioProgram)
                {
                    SwsDbAccessLists.AddProgramInBlackList(executablePath, executableHashValue, executableHashType,
                    byAutoAnalyze);
                }
            }
            else
            {
                // The message formats the hash object through its ToString; the caller's value is
                // not included.
                throw new Exception(string.Format("Calculated hash = {0} is not equal to transmitted", calculatedHash));
            }
        }

        public void AddProgramInWhiteAccessList(string executablePath, byte[] executableHashValue, SwsSupportedHashTypes executableHashType)
        {
            var calculatedHash = _swsFileHasher.CalculateHashForFile(executablePath);
            if (calculatedHash.HashValue.SequenceEqual(executableHashValue)
                && (calculatedHash.Type == executableHashType))
            {
                SwsDbAccessLists.AddProgramInWhiteList(executablePath, executableHashValue, executableHashType);
            }
            else
            {
                throw new Exception(string.Format("Calculated hash = {0} is not equal to transmitted", calculatedHash));
            }
        }

        public void AddProgramInGrayAccessList(string executablePath, byte[] executableHashValue, SwsSupportedHashTypes executableHashType, uint containerId)
        {
            // Unlike the black and white paths, a missing file returns quietly here and nothing is
            // written.
            if (File.Exists(executablePath) == false)
                return;

            var calculatedHash = _swsFileHasher.CalculateHashForFile(executablePath);
            if (calculatedHash.HashValue.SequenceEqual(executableHashValue)
                && (calculatedHash.Type == executableHashType))
            {
                SwsDbAccessLists.AddProgramInGrayList(executablePath, executableHashValue, executableHashType, containerId);
            }
            else
            {
                throw new Exception(string.Format("Calculated hash = {0} is not equal to transmitted", calculatedHash));
            }
        }

        /// <summary>
        /// Passes the database layer's answer through unchanged, including a null result.
        /// </summary>
        public SwsAccessListTypes? CheckExistProgramInAccessList(byte[] executableHashValue)
        {
            return SwsDbAccessLists.CheckExistenceOfProgramInList(executableHashValue);
        }

        public void DeleteProgramFromAccessList(byte[] executableHashValue, SwsAccessListTypes swsAccessListType)
        {
            SwsDbAccessLists.DeleteProgramFromList(executableHashValue, swsAccessListType);
        }

        public uint? GetRecordContainerIdFromGrayList(byte[] executableHashValue)
        {
            return SwsDbAccessLists.GetRecordContainerIdFromGrayList(executableHashValue);
        }
    }
}
