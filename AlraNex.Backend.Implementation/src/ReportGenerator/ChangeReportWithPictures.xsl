<?xml version="1.0" encoding="utf-8"?>
<!-- ChangeReport.xsl (found beside it, in the working folder that ReportGenerator sets) plus the diagram pictures, old and new. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:r="http://www.meltebex.com" exclude-result-prefixes="r">
  <xsl:import href="ChangeReport.xsl" />

  <xsl:template match="r:diagramPictures">
    <h2>Diagrams</h2>
    <xsl:for-each select="r:diagramPicture">
      <h3><xsl:value-of select="(r:diagramPictureB | r:diagramPictureA)[1]/@qualifiedName" /></h3>
      <xsl:for-each select="r:diagramPictureA | r:diagramPictureB">
        <div>
          <p><xsl:value-of select="substring(local-name(), 15)" /></p>
          <xsl:if test="string(.)">
            <img src="data:image/svg+xml;base64,{.}" />
          </xsl:if>
        </div>
      </xsl:for-each>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
