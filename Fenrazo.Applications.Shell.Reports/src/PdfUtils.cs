/*
 * PDF helpers built on iTextSharp that merge files into one and add a visible digital signature.
 * ConcatToFile copies each existing source page by page into a new file through PdfCopy. It
 * carries each source's bookmarks, shifted by the pages already written, and can then delete the
 * sources. The SignFile overloads fill a SignatureDetails and pass it to the last overload. That
 * overload stamps a signature field, replacing zero-valued details with defaults, and signs it
 * through CapiExternalSignature as a detached CMS signature.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.security;
using Org.BouncyCastle.Security;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Reports.Properties;

namespace Fenrazo.Applications.Shell.Reports
{
    public static class PdfUtils
    {
        /// <summary>
        /// Used whenever the given text size is zero.
        /// </summary>
        public const float DefaultSignatureFontSize = 8;

        /// <summary>
        /// Zero fields fall back: page area edges 45, 25, 595 and 75, page 1, and font size 8. A
        /// null Location becomes "Romania".
        /// </summary>
        public struct SignatureDetails
        {
            public System.Drawing.Rectangle PageArea;
            public int PageNo;
            public string StencilNo;
            public string Location;
            public Color TextColor;
            public float TextSize;
        }

        public static void ConcatToFile(string fileName, List<string> filesToConcat, bool deleteOriginals = true)
        {
            // An empty list does nothing, and the output file is not created.
            if (filesToConcat.Count > 0)
            {
                int totalPageNumber = 0;
                List<System.util.INullValueDictionary<string, object>> bookmarks = new List<System.util.INullValueDictionary<string, object>>();

                Document document = null;
                PdfCopy copy = null;
                FileStream stream = null;

                try
                {
                    foreach (string fromFile in filesToConcat)
                    {
                        // Paths that do not exist are skipped without notice.
                        if (File.Exists(fromFile))
                        {
                            PdfReader reader = new PdfReader(fromFile);
                            int currentPageNumber = reader.NumberOfPages;
                            IList<System.util.INullValueDictionary<string, object>> bookmark = SimpleBookmark.GetBookmark(reader);

                            if (bookmark != null)
                            {
                                // Example: with sources of 3 and 5 pages, the second file's
                                // bookmarks shift by 3, so its page 1 points to page 4 of the
                                // result.
                                if (totalPageNumber != 0)
                                    SimpleBookmark.ShiftPageNumbers(bookmark, totalPageNumber, null);
                                bookmarks.AddRange(bookmark);
                            }

                            totalPageNumber = totalPageNumber + currentPageNumber;

                            // The output is created only when the first existing source is
                            // reached, and its page size comes from that file's first page with
                            // rotation.
                            if (copy == null)
                            {
                                document = new Document(reader.GetPageSizeWithRotation(1));
                                stream = new FileStream(fileName, FileMode.Create);
                                copy = new PdfCopy(document, stream);
                                document.Open();
                            }

                            // PdfReader numbers pages from 1.
                            for (int i = 1; i <= currentPageNumber; ++i)
                            {
                                PdfImportedPage page = copy.GetImportedPage(reader, i);
                                copy.AddPage(page);
                            }
                        }
                    }

                    // The collected bookmarks become the outline of the merged file.
                    if (copy != null && bookmarks.Count > 0) copy.Outlines = bookmarks;
                }
                finally
                {
                    // Closing the document completes the output. The document stays null when no
                    // listed file existed. The package leaves the stream open, so it is closed
                    // here, also after a failure.
                    if (document != null && document.IsOpen()) document.Close();
                    stream?.Close();
                }

                // This runs only after the merge completes, so an exception while merging leaves
                // the sources in place. A failed delete is logged and ends the remaining deletions
                // without throwing.
                if (deleteOriginals)
                {
                    try
                    {
                        foreach (string fromFile in filesToConcat)
                            if (File.Exists(fromFile)) File.Delete(fromFile);
                    }
                    catch (Exception exc)
                    {
                        Log.WriteError(exc);
                    }
                }
            }
        }

        public static bool SignFile(String sourceFilePath, String signedFilePath, X509Certificate2 certificate, String stencilNo)
        {
            return SignFile(sourceFilePath, signedFilePath, certificate, new SignatureDetails() { StencilNo = stencilNo });
        }

        /// <summary>
        /// If textSize is left out it is 8, and passing 0 also ends up as 8 in the main overload.
        /// </summary>
        public static bool SignFile(String sourceFilePath, String signedFilePath, X509Certificate2 certificate, String stencilNo, Color textColor, float textSize = DefaultSignatureFontSize)
        {
            return SignFile(sourceFilePath, signedFilePath, certificate, new SignatureDetails() { StencilNo = stencilNo, TextColor = textColor, TextSize = textSize });
        }

        public static bool SignFile(String sourceFilePath, String signedFilePath, X509Certificate2 certificate, SignatureDetails details)
        {
            PdfReader reader = new PdfReader(sourceFilePath);
            FileStream fs = new FileStream(signedFilePath, FileMode.Create);
            try
            {
                // The null char keeps the source PDF version. With append set to true, the
                // signature is added as an incremental update, so existing content and earlier
                // signatures remain.
                PdfStamper stamper = PdfStamper.CreateSignature(reader, fs, '\0', null, true);

                PdfSignatureAppearance appearance = stamper.SignatureAppearance;
                // The Cp1250 encoding covers Central European characters in certificate names. A
                // zero size falls back to 8.
                appearance.Layer2Font = new iTextSharp.text.Font(BaseFont.CreateFont("Helvetica", "Cp1250", true), details.TextSize == 0 ? DefaultSignatureFontSize : details.TextSize, iTextSharp.text.Font.NORMAL, new BaseColor(details.TextColor.ToArgb()));
                // The template receives the signing time, the subject's simple name, a stencil
                // line or null when the stencil is blank, the serial number, and the issuer's
                // simple name, in that order.
                appearance.Layer2Text = string.Format(Resources.DigitalSignatureTemplate,
                    DateTime.Now,
                    certificate.GetNameInfo(X509NameType.SimpleName, false),
                    string.IsNullOrWhiteSpace(details.StencilNo) ? null : string.Format(Resources.DigitalSignatureStecil, details.StencilNo),
                    certificate.SerialNumber,
                    certificate.GetNameInfo(X509NameType.SimpleName, true));

                appearance.Contact = certificate.Subject;
                appearance.Location = details.Location ?? "Romania";

                // A reason is recorded only when a stencil number is given.
                if (!string.IsNullOrWhiteSpace(details.StencilNo))
                {
                    appearance.Reason = details.StencilNo;
                }

                // Each edge falls back separately, so setting only Right keeps the other three
                // defaults. The lower-left corner is (Left, Bottom) and the upper-right is (Right,
                // Top), where Bottom of a System.Drawing.Rectangle is Y plus Height.
                iTextSharp.text.Rectangle rect = new iTextSharp.text.Rectangle(details.PageArea.Left == 0 ? 45 : details.PageArea.Left,
                    details.PageArea.Bottom == 0 ? 25 : details.PageArea.Bottom,
                    details.PageArea.Right == 0 ? 595 : details.PageArea.Right,
                    details.PageArea.Top == 0 ? 75 : details.PageArea.Top
                );
                int pageNo = details.PageNo == 0 ? 1 : details.PageNo;

                appearance.SetVisibleSignature(rect, pageNo, "semnatura electronica");

                // The BouncyCastle copy of the certificate forms the one-entry chain stored in the
                // signature.
                Org.BouncyCastle.X509.X509Certificate x = DotNetUtilities.FromX509Certificate(certificate);
                CapiExternalSignature externalSignature = new CapiExternalSignature(certificate);
                // No CRL, OCSP or timestamp is added, and a size of 0 lets the library estimate
                // the space reserved for the signature.
                MakeSignature.SignDetached(appearance, externalSignature, new Org.BouncyCastle.X509.X509Certificate[] { x }, null, null, null, 0, CryptoStandard.Cms);

                // Failures surface as exceptions, so callers never see false.
                return true;
            }
            finally
            {
                // The package leaves the output stream open, also when signing fails.
                fs.Close();
                reader.Close();
            }
        }
    }
}
