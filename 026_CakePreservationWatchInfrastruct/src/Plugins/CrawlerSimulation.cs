/*
 * Builds batches of fake scraped-data records from a fixed in-memory catalog of preservation-news
 * articles, so code that consumes ScrapedData can run without any live crawling.
 * GenerateSimulatedDataAsync picks a random batch size and draws that many distinct articles by
 * index. It pairs each article with an independently chosen scraper label and an author from
 * GenerateRandomAuthor, then wraps it in a ScrapedData record stamped with the current UTC time.
 * One Random per instance drives every choice, including the author helper. The work runs
 * synchronously and comes back as an already-completed task, with progress written to the logger
 * passed to the constructor.
 */
using Cake.PreservationWatch.Core.Entities;
using Microsoft.Extensions.Logging;

namespace Cake.PreservationWatch.Infrastructure.Plugins;

/// <summary>
/// Sealed generator whose only per-instance state is the logger and the random source. Every
/// catalog it draws from is static and read-only, so separate instances share the same article pool
/// but make independent random choices.
/// </summary>
public sealed class CrawlerSimulation
{
    /// <summary>
    /// Required at construction, so every logging call in the generator can use it without a null
    /// check.
    /// </summary>
    private readonly ILogger _logger;
    /// <summary>
    /// Single random source for batch size, article index, scraper label and author. System.Random
    /// instance methods are not meant to be called from several threads at once, so one
    /// CrawlerSimulation should not run overlapping generations. It is seeded by the runtime, so
    /// two runs normally produce different batches.
    /// </summary>
    private readonly Random _random = new();

    /// <summary>
    /// Labels written into ScrapedData.ScraperName. Each entry picks one uniformly and
    /// independently of its article, so a label's wording need not match the article's topic, and
    /// the same label can appear on several entries in one batch.
    /// </summary>
    private static readonly string[] SimulatedScraperNames =
    [
        "PDF-News-Scraper",
        "TIFF-Archive-Scraper",
        "Web-Standards-Scraper",
        "Format-Registry-Scraper",
        "Digital-Preservation-Scraper",
        "Audio-Video-Format-Scraper",
        "Metadata-Standards-Scraper",
        "Storage-Infrastructure-Scraper",
        "Cybersecurity-Watch-Scraper",
        "Policy-Regulation-Scraper",
        "Tool-Release-Scraper",
        "Community-News-Scraper"
    ];

    /// <summary>
    /// Article catalog that generation samples from by array index. Each tuple supplies the
    /// content, source URL and keyword array copied into a ScrapedData entry. The title is used
    /// only in the debug log line. The catalog holds 48 tuples, more than the largest batch of 14,
    /// so a batch can always be filled with distinct articles. Adding or removing tuples changes
    /// only the pool size, because every lookup uses SimulatedArticles.Length.
    /// </summary>
    private static readonly (string Title, string Content, string Url, string[] Keywords)[]
        SimulatedArticles =
        [
            // PDF / PDF/A Standards
            ("PDF/A-3 Standard Update Published",
                "The International Organization for Standardization (ISO) has released an update to the PDF/A-3 standard (ISO 19005-3). The revision addresses long-term archiving requirements for embedded files and introduces stricter validation rules for font embedding. Organizations relying on PDF/A for digital preservation should review the updated conformance levels.",
                "https://www.iso.org/standard/pdf-a3-update",
                ["PDF/A", "ISO 19005-3", "digital preservation", "archiving", "standards"]),

            ("PDF/A-4 Gains Traction Among Government Agencies",
                "Federal agencies across the EU and North America are accelerating adoption of PDF/A-4, the latest iteration of the archival PDF standard based on PDF 2.0. The format's improved support for associated files, Unicode mappings, and digital signatures makes it particularly suited for regulatory submissions and legal document archiving.",
                "https://www.pdfa.org/pdf-a4-government-adoption",
                ["PDF/A-4", "PDF 2.0", "government", "regulatory", "digital signatures"]),

            // Office / Document Formats
            ("OpenDocument Format 1.4 Specification Finalized",
                "OASIS has ratified the OpenDocument Format (ODF) 1.4 specification, introducing enhanced support for tracked changes, improved chart interoperability, and stronger encryption options. The update is expected to improve long-term accessibility of office documents across diverse software ecosystems.",
                "https://www.oasis-open.org/announcements/odf-1.4-ratified",
                ["ODF", "OpenDocument", "OASIS", "office formats", "interoperability"]),

            ("Microsoft Office Legacy Format Support Ending in 2027",
                "Microsoft has announced that support for legacy binary Office formats (.doc, .xls, .ppt) will be deprecated in Office 2027. Institutions holding large collections of binary Office files must plan migration strategies to OOXML or alternative preservation formats. Community tools for batch conversion are evaluated.",
                "https://www.microsoft.com/en-us/blog/legacy-format-deprecation",
                ["Microsoft Office", ".doc", ".xls", "format migration", "OOXML"]),

            // Image Formats
            ("TIFF Format Vulnerability Discovered in Legacy Readers",
                "A critical vulnerability has been identified in several legacy TIFF image readers that may cause data loss during format migration. The issue affects TIFF files with LZW compression created before 2005. Preservation specialists are advised to validate TIFF collections and consider migration to TIFF 6.0 compliant versions.",
                "https://www.digitalpreservation.gov/formats/tiff-vulnerability",
                ["TIFF", "vulnerability", "format migration", "LZW compression", "data loss"]),

            ("JPEG 2000 Adoption Grows in Cultural Heritage Institutions",
                "A new survey reveals that JPEG 2000 (JP2) adoption has increased by 35% among cultural heritage institutions over the past two years. The format's lossless compression capabilities and support for high bit-depth images make it increasingly attractive for digitization projects. The Library of Congress continues to recommend JP2 as a preferred preservation format for raster images.",
                "https://www.dpconline.org/blog/jpeg2000-adoption-survey",
                ["JPEG 2000", "JP2", "cultural heritage", "digitization", "lossless compression"]),

            ("HEIF and AVIF: Next-Generation Image Formats Under Scrutiny",
                "As HEIF (High Efficiency Image File Format) and AVIF become mainstream in consumer devices, digital preservation experts raise concerns about patent encumbrances, codec dependency, and long-term decodability. A comparative analysis against established archival formats like TIFF and JPEG 2000 highlights trade-offs between compression efficiency and preservation suitability.",
                "https://www.dpconline.org/technology-watch/heif-avif-analysis",
                ["HEIF", "AVIF", "image formats", "compression", "patent risk"]),

            ("PNG Specification Celebrates 30 Years of Lossless Imaging",
                "The PNG format marks its 30th anniversary as a cornerstone of lossless web imaging. A retrospective examines how the format's patent-free design, transparency support, and widespread tool compatibility have ensured its longevity. Ongoing efforts to extend PNG with animation (APNG) and HDR capabilities are discussed.",
                "https://www.w3.org/blog/png-30-years",
                ["PNG", "lossless", "web imaging", "APNG", "HDR"]),

            ("DNG (Digital Negative) Format Update Improves Raw Photography Archiving",
                "Adobe has released DNG 1.7, expanding support for computational photography metadata, multi-frame HDR captures, and enhanced lens correction profiles. The update strengthens DNG's position as a vendor-neutral archival format for raw photographic data.",
                "https://helpx.adobe.com/camera-raw/digital-negative-dng-1.7.html",
                ["DNG", "raw photography", "Adobe", "archiving", "metadata"]),

            // Audio / Video Formats
            ("FFV1 Codec Achieves ISO Standardization for Video Preservation",
                "The FFV1 lossless video codec has been formally standardized as ISO/IEC 23001-17, marking a milestone for open-source preservation tools. Memory institutions and broadcast archives are expected to accelerate migration from proprietary codecs to FFV1 wrapped in Matroska (MKV) containers.",
                "https://www.ietf.org/blog/ffv1-iso-standardization",
                ["FFV1", "video preservation", "ISO", "Matroska", "lossless codec"]),

            ("Broadcast WAV (BWF) Best Practices Updated by IASA",
                "The International Association of Sound and Audiovisual Archives (IASA) has updated its guidelines for Broadcast WAV file usage in audio preservation. The revised document addresses metadata embedding (bext chunk), sample rate recommendations, and strategies for handling multi-channel recordings exceeding 4GB.",
                "https://www.iasa-web.org/tc06/bwf-best-practices-update",
                ["BWF", "audio preservation", "IASA", "WAV", "metadata"]),

            ("FLAC 1.5 Released with Enhanced Archival Features",
                "The Free Lossless Audio Codec (FLAC) 1.5 introduces improvements relevant to digital preservation: enhanced error resilience, better handling of high-resolution audio (up to 32-bit/384kHz), and improved Vorbis comment metadata encoding. The update also delivers 15% faster encoding on modern hardware.",
                "https://xiph.org/flac/changelog-1.5.html",
                ["FLAC", "lossless audio", "high-resolution", "archiving", "open source"]),

            ("Risks of AV1 Codec Dependency in Long-Term Video Archives",
                "While AV1 offers exceptional compression, a preservation risk analysis highlights concerns around decoder complexity, hardware dependency for playback, and the potential for future incompatible specification revisions. Recommendations include maintaining parallel lossless masters alongside AV1 access copies.",
                "https://journal.code4lib.org/articles/av1-preservation-risks",
                ["AV1", "video codec", "compression", "preservation risk", "access copies"]),

            // Web Archive Formats
            ("Web Archiving Standards: WARC 1.2 Draft Released",
                "The IIPC has published a draft specification for WARC 1.2, the container format used by web archiving initiatives worldwide. Key improvements include better support for dynamic web content capture, enhanced metadata fields for provenance tracking, and improved handling of large multimedia resources.",
                "https://iipc.github.io/warc-specifications/warc-1.2-draft",
                ["WARC", "web archiving", "IIPC", "digital preservation", "standards"]),

            ("Risk Assessment: Flash Content Preservation After End-of-Life",
                "With Adobe Flash having reached end-of-life, institutions holding significant Flash-based digital collections face urgent preservation challenges. The Ruffle emulator project and format migration pathways are evaluated as potential solutions. A comprehensive risk matrix for Flash content preservation is provided.",
                "https://www.dpconline.org/technology-watch/flash-preservation",
                ["Flash", "end-of-life", "emulation", "Ruffle", "format obsolescence"]),

            ("JavaScript Dependency Rot Threatens Long-Term Web Preservation",
                "A study of archived web applications reveals that 72% of JavaScript-heavy sites captured between 2015 and 2020 fail to render correctly due to broken CDN links, deprecated APIs, and missing polyfills. Strategies for self-contained archival packaging using tools like Webrecorder are explored.",
                "https://ws-dl.blogspot.com/js-dependency-rot-study",
                ["JavaScript", "web archiving", "CDN", "Webrecorder", "rendering fidelity"]),

            // Software and Emulation Preservation
            ("Software Preservation Network Releases Emulation Toolkit",
                "The Software Preservation Network (SPN) has published an open-source emulation toolkit that simplifies deployment of EaaSI (Emulation-as-a-Service Infrastructure) environments. The toolkit supports legacy operating systems from DOS through Windows XP and classic Mac OS, enabling institutions to provide access to obsolete software-dependent collections.",
                "https://www.softwarepreservationnetwork.org/eaasi-toolkit-release",
                ["emulation", "EaaSI", "software preservation", "legacy systems", "open source"]),

            ("Docker Container Archiving: Preserving Computational Environments",
                "Researchers propose standardized approaches for archiving Docker container images as part of computational reproducibility efforts. The study evaluates format stability of OCI images, strategies for base image pinning, and long-term risks of registry dependency.",
                "https://arxiv.org/abs/2025.12345/docker-archiving",
                ["Docker", "containers", "reproducibility", "OCI", "computational preservation"]),

            // File Format Registries
            ("PRONOM Registry Adds 150 New Format Signatures",
                "The National Archives' PRONOM technical registry has been updated with 150 new file format signatures, including improved identification for legacy word processor formats and early CAD file types. The update also refines existing signatures for Microsoft Office Open XML variants, reducing false positive identification rates.",
                "https://www.nationalarchives.gov.uk/pronom/release-notes",
                ["PRONOM", "file format", "identification", "DROID", "digital preservation"]),

            // Metadata Standards
            ("PREMIS 4.0 Ontology Draft Open for Public Comment",
                "The Library of Congress has released a draft of PREMIS 4.0, the preservation metadata implementation standard. Major changes include native RDF/linked data support, improved rights metadata, and new event types for AI-assisted preservation actions. The public comment period closes in 90 days.",
                "https://www.loc.gov/standards/premis/v4-draft",
                ["PREMIS", "metadata", "linked data", "RDF", "Library of Congress"]),

            ("Dublin Core Metadata Initiative Updates DCMI Terms",
                "The Dublin Core Metadata Initiative has released an update to DCMI Metadata Terms, refining definitions for digital resource description and adding new properties for accessibility and provenance. The changes aim to improve interoperability with Schema.org and Wikidata vocabularies.",
                "https://www.dublincore.org/specifications/dublin-core/dcmi-terms-update",
                ["Dublin Core", "DCMI", "metadata", "interoperability", "Schema.org"]),

            ("METS 3.0 Schema Released for Complex Digital Objects",
                "The METS (Metadata Encoding and Transmission Standard) Editorial Board has published version 3.0 of the schema. Key improvements include simplified structural mapping, native JSON serialization support, and better integration with IIIF manifests for image collections.",
                "https://www.loc.gov/standards/mets/mets3-release-notes",
                ["METS", "metadata", "structural map", "IIIF", "digital objects"]),

            ("OAIS Reference Model Under Review for 2026 Revision",
                "The Consultative Committee for Space Data Systems (CCSDS) has initiated a review of the OAIS (Open Archival Information System) reference model, ISO 14721. Proposed updates address cloud-native architectures, AI-driven ingest workflows, and updated terminology for contemporary digital preservation practices.",
                "https://public.ccsds.org/Pubs/oais-review-2026",
                ["OAIS", "ISO 14721", "reference model", "CCSDS", "archival systems"]),

            // Tools and Services
            ("New Tool for Automated Format Validation Released",
                "The Open Preservation Foundation has released version 3.0 of veraPDF, the industry-standard PDF/A validator. The new version supports PDF/A-4 validation and includes an improved plugin architecture for custom validation profiles. Batch processing performance has been improved by 40%.",
                "https://openpreservation.org/tools/verapdf-3",
                ["veraPDF", "PDF/A", "validation", "open source", "format compliance"]),

            ("Siegfried 2.0: Faster File Format Identification",
                "The Siegfried format identification tool has been updated to version 2.0, featuring a completely rewritten matching engine that delivers 3x performance improvements on large-scale collections. The update adds support for container-based identification (ZIP, OLE2) and introduces a new JSON output schema.",
                "https://www.itforarchivists.com/siegfried-2",
                ["Siegfried", "format identification", "PRONOM", "performance", "containers"]),

            ("JHOVE 2.0 Preview: Next-Generation Format Validation",
                "The Harvard Library-originated JHOVE validation tool announces a 2.0 preview with modular architecture, improved TIFF and JPEG 2000 validation modules, and a new REST API for integration into automated ingest pipelines. Migration guidance from JHOVE 1.x is provided.",
                "https://jhove.openpreservation.org/jhove2-preview",
                ["JHOVE", "validation", "TIFF", "JPEG 2000", "ingest pipelines"]),

            ("Archivematica 2.0 Introduces AI-Assisted Appraisal",
                "Archivematica 2.0 introduces machine learning-based appraisal suggestions, automated PII detection during ingest, and improved FPR (Format Policy Registry) integration. The release also brings Kubernetes deployment support and enhanced AIP re-ingest workflows.",
                "https://www.archivematica.org/en/releases/2.0",
                ["Archivematica", "AI", "appraisal", "PII detection", "digital preservation"]),

            ("BitCurator 5.0 Released for Born-Digital Processing",
                "The BitCurator environment for born-digital materials processing has been updated to version 5.0. New features include integrated disk image mounting for modern SSD images, enhanced bulk metadata extraction, and improved reporting dashboards for archival processing workflows.",
                "https://bitcurator.net/releases/5.0",
                ["BitCurator", "born-digital", "disk imaging", "forensics", "archival processing"]),

            // Storage and Infrastructure
            ("Digital Preservation Storage: Bit Rot Detection Strategies",
                "A comprehensive study on bit rot detection across various storage media reveals that regular fixity checking intervals of 90 days or less significantly reduce undetected data corruption. The study compares SHA-256 vs SHA-3 checksums and evaluates performance trade-offs for large-scale digital repositories.",
                "https://journal.code4lib.org/articles/bit-rot-detection",
                ["bit rot", "fixity", "storage", "checksums", "data integrity"]),

            ("Cloud Storage Durability: Comparing AWS S3, Azure Blob, and GCS for Preservation",
                "An independent benchmark of cloud storage services evaluates durability guarantees, data retrieval latencies, and total cost of ownership for digital preservation workloads. The study finds that all three major providers meet 99.999999999% durability claims but differ significantly in egress pricing and geographic redundancy options.",
                "https://www.dpconline.org/technology-watch/cloud-storage-benchmark",
                ["cloud storage", "AWS S3", "Azure", "GCS", "durability"]),

            ("Tape Storage Revival: LTO-10 Specification Announced",
                "The LTO Program has announced the LTO-10 specification, offering 96TB native capacity per cartridge and 1.6 GB/s transfer rates. The specification includes enhanced WORM (Write Once Read Many) capabilities and improved error correction, reinforcing magnetic tape's role in cost-effective long-term archival storage.",
                "https://www.lto.org/lto-10-specification",
                ["LTO-10", "tape storage", "WORM", "archival storage", "capacity"]),

            ("NDSA Levels of Preservation Updated for Hybrid Environments",
                "The National Digital Stewardship Alliance (NDSA) has released a major update to its Levels of Digital Preservation framework. The revision addresses hybrid on-premises/cloud storage environments, introduces new criteria for access system preservation, and provides practical assessment worksheets for smaller institutions.",
                "https://ndsa.org/publications/levels-v3",
                ["NDSA", "preservation levels", "framework", "assessment", "hybrid storage"]),

            ("DNA Data Storage: From Lab Curiosity to Archival Possibility",
                "Researchers at ETH Zurich demonstrate a DNA-based storage system capable of encoding 1GB of data with error-free retrieval after simulated 1000-year aging. While prohibitively expensive for current use, the technology presents a compelling future pathway for ultra-long-term preservation of critical cultural heritage data.",
                "https://www.nature.com/articles/dna-storage-preservation",
                ["DNA storage", "long-term", "research", "emerging technology", "cultural heritage"]),

            // Archival formats for specific domains
            ("Email Preservation: MBOX vs EML Format Comparison",
                "An in-depth analysis comparing MBOX and EML formats for long-term email preservation. The study evaluates metadata retention, attachment handling, character encoding support, and tool ecosystem maturity. Recommendations are provided for institutions planning email archiving programs.",
                "https://www.clir.org/pubs/reports/email-preservation-formats",
                ["email", "MBOX", "EML", "archiving", "metadata"]),

            ("Preserving Chat and Messaging Data: Emerging Standards",
                "As organizational communication shifts to platforms like Slack, Teams, and Discord, preservationists face new challenges capturing threaded conversations, reactions, embedded media, and bot interactions. A proposed JSON-based archival schema for messaging data is evaluated alongside existing email preservation standards.",
                "https://www.dpconline.org/blog/chat-messaging-preservation",
                ["chat", "Slack", "Teams", "messaging", "archival schema"]),

            ("Social Media Archiving: Legal and Technical Challenges in 2026",
                "A comprehensive review of social media archiving practices examines the intersection of platform API restrictions, GDPR compliance, and preservation needs. Case studies from national libraries document strategies for capturing Twitter/X threads, Instagram stories, and TikTok content before platform deprecation.",
                "https://www.ifla.org/publications/social-media-archiving-2026",
                ["social media", "archiving", "GDPR", "API", "platform risk"]),

            ("3D Model Preservation: glTF Emerges as Leading Format",
                "The growing adoption of glTF (GL Transmission Format) as a preservation-friendly 3D format is examined. Museums and cultural institutions are increasingly choosing glTF over proprietary alternatives for 3D digitization of artifacts. Interoperability testing results across major 3D viewers are presented.",
                "https://www.si.edu/3d-preservation/gltf-evaluation",
                ["glTF", "3D models", "cultural heritage", "digitization", "interoperability"]),

            ("CAD Format Obsolescence: A Growing Risk for Engineering Archives",
                "Legacy CAD formats such as DWG (pre-2010), IGES, and STEP AP203 face increasing obsolescence risks as vendor support wanes. Engineering archives holding decades of infrastructure designs must evaluate migration pathways to STEP AP242 or 3D PDF formats to maintain long-term accessibility.",
                "https://www.engineeringarchives.org/cad-obsolescence-report",
                ["CAD", "DWG", "STEP", "IGES", "format obsolescence"]),

            ("GIS Data Preservation: GeoPackage Replaces Shapefile as Recommended Format",
                "The Open Geospatial Consortium (OGC) formally recommends GeoPackage over ESRI Shapefile for long-term geospatial data preservation. GeoPackage's SQLite-based container eliminates file count limitations, improves attribute name length support, and enables storing raster and vector data in a single file.",
                "https://www.ogc.org/blog/geopackage-preservation-recommendation",
                ["GIS", "GeoPackage", "Shapefile", "OGC", "geospatial"]),

            ("Scientific Data Formats: HDF5 and NetCDF Longevity Assessment",
                "A preservation assessment of HDF5 and NetCDF scientific data formats evaluates long-term risks including library dependency, backward compatibility guarantees, and metadata self-description capabilities. Both formats score well on openness and tool support but face challenges with complex internal data model migrations.",
                "https://www.rd-alliance.org/hdf5-netcdf-preservation-assessment",
                ["HDF5", "NetCDF", "scientific data", "research data", "format assessment"]),

            // Policy and Governance
            ("EU Digital Preservation Regulation Draft Leaked",
                "A leaked draft of the EU's proposed Digital Heritage Preservation Regulation mandates that member states establish national digital preservation repositories and allocate minimum funding for format migration programs. The regulation would require public institutions to maintain readable copies of all born-digital public records for at least 50 years.",
                "https://www.euractiv.com/digital-preservation-regulation-draft",
                ["EU", "regulation", "policy", "born-digital", "public records"]),

            ("iPRES 2026 Conference Highlights: AI and Preservation Ethics",
                "The International Conference on Digital Preservation (iPRES 2026) featured keynote presentations on the ethical implications of using AI for automated appraisal, copyright risk detection, and format migration. Community consensus is emerging around transparency requirements for AI-assisted preservation decisions.",
                "https://ipres2026.org/highlights",
                ["iPRES", "conference", "AI ethics", "appraisal", "community"]),

            ("Digital Preservation Coalition Releases Updated Rapid Assessment Model",
                "The DPC has published version 3 of its Rapid Assessment Model (DPC RAM), a maturity model for organizational digital preservation capabilities. The updated framework includes new sections on cloud readiness, workforce development, and AI governance relevant to preservation programs.",
                "https://www.dpconline.org/digipres/dpc-ram-v3",
                ["DPC RAM", "maturity model", "assessment", "organizational", "governance"]),

            ("Copyright and Digital Preservation: Fair Use in the Age of AI",
                "Legal scholars examine how AI-generated derivative works impact fair use claims for preservation copying. The analysis covers recent court decisions affecting library digitization programs and recommends institutional policies for navigating the intersection of copyright, preservation, and machine learning.",
                "https://www.clir.org/pubs/reports/copyright-ai-preservation",
                ["copyright", "fair use", "AI", "legal", "library digitization"]),

            // Security and Cryptography
            ("Quantum Computing Threat to Encrypted Archives",
                "Cryptographic experts warn that quantum computing advances could render current encryption algorithms vulnerable within 10-15 years, threatening the confidentiality of encrypted archival materials. Recommendations for transitioning to post-quantum cryptography in digital preservation systems are provided.",
                "https://www.nist.gov/quantum-cryptography-preservation-impact",
                ["quantum computing", "encryption", "post-quantum", "security", "archives"]),

            ("Ransomware Attacks Target Cultural Heritage Institutions",
                "A surge of ransomware attacks targeting museums, libraries, and archives has prompted the development of sector-specific cybersecurity guidelines. The report documents five major incidents affecting digital collections and provides an incident response framework tailored to preservation environments.",
                "https://www.dpconline.org/technology-watch/ransomware-cultural-heritage",
                ["ransomware", "cybersecurity", "cultural heritage", "incident response", "digital collections"]),

            // Emerging Technologies
            ("AI-Generated Content Provenance: C2PA Standard Adoption",
                "The Coalition for Content Provenance and Authenticity (C2PA) standard is gaining adoption as a mechanism for embedding tamper-evident provenance metadata in digital assets. Implications for digital archives receiving AI-generated or AI-modified content are evaluated, with recommendations for ingest metadata policies.",
                "https://c2pa.org/blog/preservation-implications",
                ["C2PA", "provenance", "AI content", "authenticity", "metadata"]),

            ("Blockchain for Digital Preservation: Promises and Pitfalls",
                "An objective assessment of blockchain technology for preservation fixity and provenance tracking reveals significant limitations in scalability and energy consumption. Alternative lightweight distributed ledger approaches better suited to archival use cases are proposed.",
                "https://journal.code4lib.org/articles/blockchain-preservation-assessment",
                ["blockchain", "fixity", "provenance", "distributed ledger", "scalability"]),

            ("Machine Learning for Automated File Format Migration",
                "Researchers demonstrate a neural network approach capable of learning format transformation rules from paired examples, enabling automated migration between legacy document formats with 94% fidelity. The system is tested on WordPerfect-to-PDF/A and Lotus 1-2-3-to-ODS conversions.",
                "https://arxiv.org/abs/2026.67890/ml-format-migration",
                ["machine learning", "format migration", "automation", "neural networks", "legacy formats"])
        ];

    private static readonly string[] Languages = ["en", "en", "en", "fr", "de", "es"];
    private static readonly string[] ContentTypes = ["text", "text", "text", "text/html", "application/pdf"];

    /// <summary>
    /// The logger is the only dependency, and it fails fast here rather than at the first log call
    /// inside generation.
    /// </summary>
    public CrawlerSimulation(ILogger logger)
    {
        // A null logger throws ArgumentNullException naming the parameter, so no instance can
        // exist with a missing logger.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Returns between 5 and 14 entries, each built from a different catalog article, in the order
    /// they were drawn. The token is checked once per entry. Cancellation throws
    /// OperationCanceledException and drops the partly built list, so callers get either a full
    /// batch or an exception. The method never awaits, so all work finishes on the calling thread
    /// before the task is returned.
    /// </summary>
    public Task<IReadOnlyList<ScrapedData>> GenerateSimulatedDataAsync(
        CancellationToken cancellationToken = default)
    {
        // Random.Next excludes its upper bound, so the batch size falls in 5 through 14. For
        // example, a draw of 14 asks for fourteen entries and a draw of 5 asks for five.
        var count = _random.Next(5, 15);
        // Collects entries in draw order. Its final Count is the number reported in the completion
        // log line.
        var results = new List<ScrapedData>();
        // Tracks catalog indices already taken in this call, so no article repeats within a batch.
        // The set is local, so an article can appear again in a later call.
        var usedIndices = new HashSet<int>();

        // Logs the intended size before any entry is built. The completion message reports the
        // actual count, and the two differ only if the loop stops early.
        _logger.LogInformation("[SIMULATION] Generating {Count} simulated scraped data entries", count);

        // Stops once the requested count is reached or once every catalog index has been used. The
        // second condition keeps the retry loop below from spinning forever if the catalog ever
        // held fewer articles than the requested count. With 48 articles and at most 14 requested,
        // the first condition is the one that ends the loop.
        for (var i = 0; i < count && usedIndices.Count < SimulatedArticles.Length; i++)
        {
            // Checked before each draw, so cancellation takes effect between entries and an entry
            // is never left half built.
            cancellationToken.ThrowIfCancellationRequested();

            // Rejection sampling: draw any index and redraw while it has already been used. With
            // at most 13 of 48 indices taken, a single draw collides with probability at most
            // 13/48, about 27%, so only a few redraws are expected.
            int index;
            do
            {
                // Next with one argument returns 0 through Length - 1, so the index is always
                // valid for SimulatedArticles.
                index = _random.Next(SimulatedArticles.Length);
            } while (usedIndices.Contains(index));

            // Recorded right after the retry loop accepts it, so later iterations redraw if they
            // hit this index, and the loop's Count guard reflects every article consumed so far.
            usedIndices.Add(index);

            // Copies the tuple out of the static array. The fields read from it are strings and an
            // array reference, so the shared catalog is not changed here.
            var article = SimulatedArticles[index];
            // Chosen independently for each entry with the same bounds rule, 0 through 11 for the
            // twelve labels, so repeats across entries are expected.
            var scraperName = SimulatedScraperNames[_random.Next(SimulatedScraperNames.Length)];
            _random.Next(0, 30);

            // Assembles one record from the article, the chosen label and a fresh timestamp. The
            // metadata always marks the entry as simulated with a fixed category and a random
            // author. Its ScrapedAt values are taken in loop order, so entries in one batch carry
            // timestamps only moments apart.
            var entry = new ScrapedData
            {
                Content = article.Content,
                SourceUrl = article.Url,
                ScraperName = scraperName,
                ScrapedAt = DateTimeOffset.UtcNow,
                Metadata = new Dictionary<string, string>
                {
                    ["source"] = "simulation",
                    ["author"] = GenerateRandomAuthor(),
                    ["category"] = "digital-preservation"
                },
                Keywords = article.Keywords
            };

            // Appended in draw order, so the returned list follows the random sequence rather than
            // catalog order.
            results.Add(entry);

            // Logs the article title at Debug level, since the title is not stored in the entry
            // itself. The label is logged with it so an entry can be matched to its log line.
            _logger.LogDebug(
                "[SIMULATION] Generated entry: {Title} from {Scraper}",
                article.Title,
                scraperName);
        }

        // Reports the real number built, which equals the earlier planned count whenever the loop
        // ran to completion.
        _logger.LogInformation(
            "[SIMULATION] Generated {Count} simulated entries successfully",
            results.Count);

        // Wraps the list in a read-only view so callers cannot add or remove entries through the
        // returned IReadOnlyList. The task is already completed when the method returns.
        return Task.FromResult<IReadOnlyList<ScrapedData>>(results.AsReadOnly());
    }

    /// <summary>
    /// Uses the instance's shared Random, so each call advances the same sequence used for batch
    /// size, article and label choices.
    /// </summary>
    private string GenerateRandomAuthor()
    {
        // Rebuilt on every call. It holds six names, so each entry's author is one of them, picked
        // uniformly.
        var authors = new[]
        {
            "Dr. Sarah Mitchell",
            "Prof. James Hartley",
            "Maria Chen, Digital Archivist",
            "Digital Preservation Coalition",
            "National Archives Research Team",
            "Dr. Klaus Weber"
        };

        // Next(Length) returns 0 through 5 for six names, so the lookup always stays in range.
        return authors[_random.Next(authors.Length)];
    }
}
