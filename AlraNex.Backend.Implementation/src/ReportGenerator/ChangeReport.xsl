<?xml version="1.0" encoding="utf-8"?>
<!-- Change report as HTML: the compared files, then per package the changed elements and their changed properties. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:r="http://www.meltebex.com" exclude-result-prefixes="r">
  <xsl:output method="html" encoding="utf-8" indent="yes" />

  <xsl:template match="/r:report">
    <html>
      <head>
        <title>Change Report</title>
        <style>
          body { font-family: sans-serif; font-size: 10pt; }
          table { border-collapse: collapse; margin-bottom: 1em; }
          th, td { border: 1px solid #ccc; padding: 2px 6px; text-align: left; vertical-align: top; }
        </style>
      </head>
      <body>
        <h1>Change Report</h1>
        <p><xsl:value-of select="@creatorName" /><xsl:text> </xsl:text><xsl:value-of select="@creatorVersion" />, <xsl:value-of select="@date" /></p>
        <table>
          <tr><th></th><th>Title</th><th>File</th><th>Path</th></tr>
          <xsl:apply-templates select="r:fileDetailsA | r:fileDetailsB" />
        </table>
        <xsl:apply-templates select="r:changes/r:package" />
        <xsl:apply-templates select="r:diagramPictures" />
      </body>
    </html>
  </xsl:template>

  <xsl:template match="r:fileDetailsA | r:fileDetailsB">
    <tr>
      <td><xsl:value-of select="substring(local-name(), 12)" /></td>
      <td><xsl:value-of select="@title" /></td>
      <td><xsl:value-of select="@name" /></td>
      <td><xsl:value-of select="@path" /></td>
    </tr>
  </xsl:template>

  <xsl:template match="r:package">
    <h2>Package <xsl:value-of select="@qualifiedName" /></h2>
    <table class="changes">
      <tr><th>Element</th><th>Type</th><th>Change</th><th>Property</th><th>Old Value</th><th>New Value</th></tr>
      <xsl:apply-templates select=".//r:element" />
    </table>
  </xsl:template>

  <xsl:template match="r:element">
    <tr class="element">
      <td><xsl:value-of select="@qualifiedName" /></td>
      <td><xsl:value-of select="@umlType" /></td>
      <td><xsl:value-of select="@diffState" /></td>
      <td></td><td></td><td></td>
    </tr>
    <xsl:for-each select="r:changedProperties/r:property">
      <tr class="property">
        <td></td><td></td>
        <td><xsl:value-of select="@diffState" /></td>
        <td><xsl:value-of select="@name" /></td>
        <td><xsl:value-of select="@oldValue" /></td>
        <td><xsl:value-of select="@newValue" /></td>
      </tr>
    </xsl:for-each>
  </xsl:template>

  <!-- Pictures are shown only by ChangeReportWithPictures.xsl. -->
  <xsl:template match="r:diagramPictures" />
</xsl:stylesheet>
