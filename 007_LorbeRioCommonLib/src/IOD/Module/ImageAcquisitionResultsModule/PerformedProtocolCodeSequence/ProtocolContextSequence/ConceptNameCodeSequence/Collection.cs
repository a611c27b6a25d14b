using System;
using System.Text;
using System.Collections;
using LorbeRio.Common.Lib.IOD.Module;
using LorbeRio.Common.Lib.DataElement;
using LorbeRio.Logger;
namespace LorbeRio.Common.Lib.IOD.Module.ImageAcquisitionResultsModule.PerformedProtocolCodeSequence.ProtocolContextSequence.ConceptNameCodeSequence{
/// <summary>ConceptNameCodeSequence collection (0040,a043) </summary>
public class Collection{

/// <summary>Array-index operator</summary>
public Item this[int index]{
get{
// Valid indexes are 0 to Count-1. An empty collection rejects every index.
if (index < 0 || index >= m_Items.Count){
string message = String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist",index.ToString());
throw new ArgumentOutOfRangeException("index",index,message);
}
return (Item)m_Items[index];
}
set{
// The setter only replaces an existing slot and cannot grow the collection. Use Append to add
// items.
if (index < 0 || index >= m_Items.Count){
string message = String.Format("Sequence ConceptNameCodeSequence element #{0} does not exist",index.ToString());
throw new ArgumentOutOfRangeException("index",index,message);
}
m_Items[index] = value;
}
}

/// <summary>Indicates how item is required to be multiplicity (cardinality).</summary>
public Mandatories Mandatory{
get{return m_Mandatory;}
set{

m_Mandatory = value;}}

/// <summary>Add empty Item to collection</summary>
public Item Append(){
Item item = new Item();
return Append(item);}

/// <summary>Add a new Item to the collection</summary>
/// <param name="value"> Item to append to the collection</param>
public Item Append(Item value) {
// Item identity is kept: the same instance is stored and returned, and adding an item twice is
// allowed.
m_Items.Add(value);
return value;}

/// <summary>Number of Items</summary>
public int Count{
get{
return m_Items.Count;}}

/// <summary>Dump all items in collection</summary>
/// <param name="margin">String used to indent lines of dumped text</param>
/// <returns>String containing dump of collection</returns>
public string Dump(string margin){
try {
StringBuilder dump = new StringBuilder();

dump.Append(margin + "ConceptNameCodeSequence\r\n");
int seqindex = 0;

foreach(Item item in m_Items){

dump.Append(margin + "  Item " + seqindex.ToString() + "\r\n");
seqindex++;

// Each item's dump is indented with two more spaces than its item header.
dump.Append(margin + "  " + item.Dump(margin + "    "));}

return dump.ToString();
}

catch (Exception e){
if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
LogMsg.Error(LogInfo.Subsystem,e);

return "*** Dump Error ***";
}
}

/// <summary>Validate all items</summary>
public void Validate(){

// The count is read once before the loop, so items appended during validation are not checked.
for (int seqindex = m_Items.Count, i = 0; i < seqindex; i++)
this[i].Validate();}

/// <summary>Parse collection from sequnece</summary>
/// <param name="inputSq">Parent sequence</param>
public void Read(LorbeRio.Common.Lib.DataElement.SQ inputSq){
// Items are appended, not swapped in, so reading into a non-empty collection keeps the existing
// entries.
foreach (LorbeRio.Common.Lib.DataElement.Sequence sq in inputSq){
Item item = new Item();
item.Read(sq);
m_Items.Add(item);
}}

/// <summary>Write collection to parent sequence</summary>
/// <param name="outputSq">Parent sequence</param>
public void Write(LorbeRio.Common.Lib.DataElement.SQ outputSq){
foreach (Item item in m_Items)
item.Write(outputSq);}

/// <summary>Write collection to item sequence</summary>
/// <param name="outputMsg">Item sequence, containing zero or more Items</param>
public void Write(LorbeRio.Common.Lib.DataElement.Sequence outputMsg){
// A new sequence element with this tag is built for each call. Replace then overwrites any
// sequence already in the message with the same tag.
SQ outputSq = new SQ((DicomTag)0x0040A043u);
Write(outputSq);
outputMsg.Add(outputSq,Sequence.DupFlag.Replace);}

/// <summary>Make a deep copy of the collection</summary>
/// <returns>Copy of this collection</returns>
public Collection CopyTo(Collection to){
foreach (Item item in m_Items)
to.m_Items.Add(item.Copy());
return to;}

/// <summary>Make a deep copy of this collection</summary>
/// <returns>Copy of this collection</returns>
public Collection Copy(){
return CopyTo(new Collection());}

/// <summary>Clear collection</summary>
public void Clear(){
m_Items.Clear();}

/// <summary>Gets an enumerator for use with foreach.</summary>
public Enumerator GetEnumerator() {
return new Enumerator(this);}

/// <summary>This class supports the foreach construct, and
/// allows direct access to each Item in Collection.
/// This class is instantiated by Collection.GetEnumerator().</summary>
public class Enumerator {

/// <summary>Constructor, used by Collection</summary>
public Enumerator(Collection collection){
m_Collection = collection;
nIndex = -1;}

/// <summary>Move to next item in collection</summary>
public bool MoveNext(){
nIndex++;
// The index starts at -1, so the first MoveNext lands on 0. On an empty collection, MoveNext
// returns false right away.
return (nIndex < m_Collection.Count);}

/// <summary>Get item at current location</summary>
public Item Current{
get{
// This reads through the bounds-checked indexer, so reading Current before MoveNext or after the
// end throws.
return m_Collection[nIndex];}}

/// <summary>Current location in collection</summary>
private int nIndex;

/// <summary>Collection being enumerated</summary>
private Collection m_Collection;}

/// <summary>Collection of Item items (0040,a043)</summary>
private ArrayList m_Items = new ArrayList();

/// <summary>Indicates how the sequence is required to be included in the IOD.</summary>
private Mandatories m_Mandatory = Mandatories.Unspecified;}
}
