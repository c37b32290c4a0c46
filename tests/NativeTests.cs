/*
 * Calls the face library (libFace), the image matcher (libOpenCV), the string scorer
 * RefComm.process and DllInvoke's lookup of exports by name. xUnit builds a new instance for each
 * test, so each test gets its own temp folder and label, and Dispose deletes the folder
 * afterwards. Image writes raw bytes as input files, and Names turns the libraries' callback
 * results into a list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using RLSB;
using Xunit;

namespace BLL.Tests
{
    /// <summary>
    /// The native engines, reached through their stand-ins in stubs/native: each test works on
    /// labels and files of its own, as the engines keep what they are given for the whole run.
    /// </summary>
    public class NativeTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "bll-native-" + Guid.NewGuid().ToString("N"));
        private readonly string label = "welder-" + Guid.NewGuid().ToString("N");

        public NativeTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string Image(string name, params byte[] content)
        {
            string path = Path.Combine(folder, name);
            // Writes the given bytes under the given name in this test's folder and returns the
            // full path.
            File.WriteAllBytes(path, content);
            return path;
        }

        private static List<string> Names(Func<NameCallBack, int> call, out int result)
        {
            var names = new List<string>();
            // Every callback must report error 0. result is the call's own return value, which the
            // tests compare with the number of callbacks received.
            result = call((err, content) => { Assert.Equal(0, err); names.Add(content); });
            return names;
        }

        [Fact]
        public void AddFileLabelKeepsEachFileUnderItsLabel()
        {
            string a = Image("a.jpg", 1, 2, 3), b = Image("b.jpg", 4, 5, 6);
            Assert.True(libFace.AddFileLabel(a, label));
            Assert.True(libFace.TrainFileLabel(b, label + "-2"));
            int count;
            var entries = Names(cb => libFace.GetAllLabelAndImage(cb), out count);
            // Entries come back as label, a bar, then the file's full path.
            Assert.Contains(label + "|" + a, entries);
            Assert.Contains(label + "-2|" + b, entries);
            Assert.Equal(entries.Count, count);
        }

        [Fact]
        public void GetNameByFileFindsTheLabelOfAFaceWithTheSameContent()
        {
            libFace.AddFileLabel(Image("a.jpg", 10, 20, 30, 40), label);
            libFace.AddFileLabel(Image("b.jpg", 10, 20, 30, 41), label + "-other");
            int count;
            // The probe has the same bytes as a.jpg, while b.jpg differs only in its last byte.
            // Only a.jpg's label is expected back.
            var names = Names(cb => libFace.GetNameByFile(Image("probe.jpg", 10, 20, 30, 40), 5, cb), out count);
            Assert.Equal(new[] { label }, names);
            Assert.Equal(1, count);
        }

        [Fact]
        public void GetNameByFeatureFindsTheLabelOfAHeldFeature()
        {
            byte[] content = { 0xAB, 0x01, 0x7F, 0x3C };
            libFace.AddFileLabel(Image("a.jpg", content), label);
            // The stand-in's feature of an image is its content in hex.
            string feature = BitConverter.ToString(content).Replace("-", "");
            int count;
            Assert.Equal(new[] { label }, Names(cb => libFace.GetNameByFeature(feature, 1, cb), out count));
            Assert.Equal(1, count);
        }

        [Fact]
        public void GetAllLabelListsEachLabelOnce()
        {
            libFace.AddFileLabel(Image("a.jpg", 50, 1), label);
            libFace.AddFileLabel(Image("b.jpg", 50, 2), label);
            libFace.AddFileLabel(Image("c.jpg", 50, 3), label + "-2");
            int count;
            var labels = Names(cb => libFace.GetAllLabel(cb), out count);
            // Two files under the same label still list that label only once.
            Assert.Single(labels, x => x == label);
            Assert.Single(labels, x => x == label + "-2");
            Assert.Equal(labels.Count, count);
        }

        [Fact]
        public void DelLibByLabelTakesOutAllTheLabelsFaces()
        {
            string a = Image("a.jpg", 60, 1), b = Image("b.jpg", 60, 2);
            libFace.AddFileLabel(a, label);
            libFace.AddFileLabel(b, label);
            Assert.True(libFace.DelLibByLabel(label));
            int count;
            Assert.DoesNotContain(label, Names(cb => libFace.GetAllLabel(cb), out count));
            // After the label is deleted, b.jpg's content matches nothing.
            Assert.Empty(Names(cb => libFace.GetNameByFile(b, 5, cb), out count));
        }

        [Fact]
        public void DelLibByFileNameTakesOutOnlyThatFile()
        {
            string a = Image("a.jpg", 70, 1), b = Image("b.jpg", 70, 2);
            libFace.AddFileLabel(a, label);
            libFace.AddFileLabel(b, label);
            Assert.True(libFace.DelLibByFileName(a));
            int count;
            Assert.Empty(Names(cb => libFace.GetNameByFile(a, 5, cb), out count));
            // Deleting a.jpg by file name leaves b.jpg, under the same label, still found.
            Assert.Equal(new[] { label }, Names(cb => libFace.GetNameByFile(b, 5, cb), out count));
        }

        [Fact]
        public void CheckImageReportsTheNearestTrainedImagesLabelAndDistance()
        {
            Assert.Equal(1, libOpenCV.DoTrainImage(Image("a.png", 0, 0, 0, 0), label + "-dark"));
            Assert.Equal(1, libOpenCV.DoTrainImage(Image("b.png", 255, 255, 255, 255), label + "-light"));
            string found = null;
            // Starting from values the callback cannot report means a callback that never fires
            // fails the asserts below.
            double rongcha = -2;
            libOpenCV.DoCheckImage(Image("probe.png", 0, 0, 0, 51), (l, r) => { found = l; rongcha = r; });
            Assert.Equal(label + "-dark", found);
            Assert.Equal(0.05, rongcha, 6);
        }

        [Fact]
        public void ProcessScoresHowAlikeTwoStringsAre()
        {
            Assert.Equal(100, RefComm.process("A1B2C3D4E5", "A1B2C3D4E5"));
            Assert.Equal(90, RefComm.process("A1B2C3D4E5", "A1B2C3D4E6"));
            // One differing character out of ten gives 90. An empty second string gives 0.
            Assert.Equal(0, RefComm.process("A1B2C3D4E5", ""));
        }

        /// <summary>
        /// Matches the export's signature and StdCall convention, so the pointer from
        /// DllInvoke.Invoke can be cast to it and called.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int Process(string a, string b);

        [Fact]
        public void InvokeCallsAnExportByName()
        {
            var dll = new DllInvoke("Matchdll.dll");
            var process = (Process)dll.Invoke("process", typeof(Process));
            Assert.Equal(100, process("FINGER", "FINGER"));
            // Calling the export directly must score the same as RefComm.process.
            Assert.Equal(RefComm.process("FINGER", "FINGRE"), process("FINGER", "FINGRE"));
        }

        [Fact]
        public void InvokeOfAMissingExportOrLibraryThrows()
        {
            Assert.Throws<ArgumentNullException>(() => new DllInvoke("Matchdll.dll").Invoke("nothing", typeof(Process)));
            // A missing export fails in Invoke, but a missing library already fails in the
            // DllInvoke constructor.
            Assert.Throws<DllNotFoundException>(() => new DllInvoke(Path.Combine(folder, "Missing.dll")));
        }
    }
}
